/*
 * Checks the score and life display, the duel banner and the screen effects by setting fields
 * directly and stepping frames.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

// Score and life display, the duel banner, and the effects: explosions, siro, kamera and the buildings.
public class ScreenTests : Asobi {

	[Fact]
	public void DigitsShowScoreFromTensAndBarIsLife () {
		round ();
		// With score 123456 the five digit images show 5, 4, 3, 2, 1 from tensuub to tensuuf, so
		// the units digit 6 is not drawn; life 7 gives the bar an x scale of 7.
		c.score = 123456;
		c.life = 7;
		susumu (2);
		Assert.Equal ("kazu5", c.tensuub.GetComponent<RawImage> ().texture.name);
		Assert.Equal ("kazu4", c.tensuuc.GetComponent<RawImage> ().texture.name);
		Assert.Equal ("kazu3", c.tensuud.GetComponent<RawImage> ().texture.name);
		Assert.Equal ("kazu2", c.tensuue.GetComponent<RawImage> ().texture.name);
		Assert.Equal ("kazu1", c.tensuuf.GetComponent<RawImage> ().texture.name);
		Assert.Equal (7f, c.lifebaa.transform.localScale.x);
	}

	[Fact]
	public void DuelBannerOpensHoldsClosesAndReturns () {
		round ();
		c.dankai = 11;
		susumu (1);
		Assert.True (c.duel.GetComponent<RawImage> ().enabled);
		// Expected timeline: the banner is enabled one frame after dankai 11 and reaches height
		// 128 with dankai 13 by 17 frames. It holds for 100 frames, and 35 frames later it is
		// hidden at height 0 with dankai back at 10.
		susumu (16);
		Assert.Equal (13, c.dankai);
		Assert.Equal (128f, c.duel.GetComponent<RectTransform> ().sizeDelta.y);
		susumu (100);
		Assert.Equal (128f, c.duel.GetComponent<RectTransform> ().sizeDelta.y);
		susumu (35);
		Assert.Equal (10, c.dankai);
		Assert.False (c.duel.GetComponent<RawImage> ().enabled);
		Assert.Equal (0f, c.duel.GetComponent<RectTransform> ().sizeDelta.y);
	}

	[Fact]
	public void ExplosionFlashesSiroWhoseBloomFadesOut () {
		round ();
		BloomAndFlares bloom = GameObject.Find ("kamera").GetComponent<BloomAndFlares> ();
		susumu (250);
		Assert.False (bloom.enabled);
		// baku is read from the zako template's A_ZAKOkihon and spawned at the origin. Within 5
		// frames bloom is on with a threshold below 0.1, and 235 frames later it is off again.
		dasu (F<GameObject> (kata ("zako").GetComponent<A_ZAKOkihon> (), "baku"), 0f, 0f);
		susumu (5);
		Assert.True (bloom.enabled);
		Assert.True (bloom.bloomThreshold < 0.1f);
		susumu (30);
		Assert.Equal (0, kazu ("baku(Clone)"));
		susumu (200);
		Assert.False (bloom.enabled);
	}

	[Fact]
	public void SiroFadesToBlackAndClears () {
		sirosc siro = GameObject.Find ("siro").GetComponent<sirosc> ();
		siro.patan = 121;
		susumu (30);
		Assert.True (siro.GetComponent<MeshRenderer> ().enabled);
		Assert.Equal (1f, siro.GetComponent<MeshRenderer> ().material.color.a, 3);
		siro.patan = 200;
		susumu (1);
		Assert.False (siro.GetComponent<MeshRenderer> ().enabled);
	}

	[Fact]
	public void KameraShakesBackToItsPlaceAndPlaysMusic () {
		kamera k = GameObject.Find ("kamera").GetComponent<kamera> ();
		susumu (1);
		k.patan = 1;
		susumu (1);
		Assert.NotEqual (0f, k.transform.position.y);
		susumu (20);
		Assert.Equal (0, k.patan);
		// Positions are compared as strings, so they match at the precision Vector3.ToString
		// prints.
		Assert.Equal (new Vector3 (0f, 0f, -10f).ToString (), k.transform.position.ToString ());
		k.bgm = 0;
		k.narasu = true;
		susumu (1);
		Assert.False (k.narasu);
		Assert.Equal ("bgm0", k.GetComponent<AudioSource> ().clip.name);
	}

	[Fact]
	public void BuildingsRiseOnCommandAndStop () {
		biruzensc biru = GameObject.Find ("biru_zentai").GetComponent<biruzensc> ();
		biru.patan = 10;
		susumu (400);
		Assert.Equal (0, biru.patan);
		// patan 10 is expected to run to its end within 400 frames, leaving patan at 0 and the
		// buildings above y -4; patan 100 then puts them at y -20 in one frame.
		Assert.True (biru.transform.position.y > -4f);
		biru.patan = 100;
		susumu (1);
		Assert.Equal (-20f, biru.transform.position.y);
	}
}
