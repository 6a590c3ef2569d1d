/*
 * Spawns enemy shots with popset's speed at 0 and the ship moved to y -30, then checks each shot's
 * position after a few frames and how long it takes to leave. tobu steps one frame at a time until
 * no object with the shot's name is counted.
 */
using UnityEngine;
using Xunit;

// Enemy shots fly as their code says and leave when they exit kabe.
public class ShotTests : Asobi {

	/// <summary>
	/// Looked up again on each access; gomori supplies the prefabs for most shots here.
	/// </summary>
	teki_gomorisc gomori { get { return kata ("gomori").GetComponent<teki_gomorisc> (); } }

	public ShotTests () {
		round ();
		popset.GetComponent<popsetsc> ().speed = 0f;
		GameObject.Find ("bloomjiki(Clone)").transform.position = new Vector3 (0f, -30f, 0f);
	}

	// Frames until the shot has left, or -1.
	int tobu (GameObject tama, int frames) {
		for (int f = 1; f <= frames; f++) {
			susumu (1);
			if (kazu (tama.name) == 0) {
				return f;
			}
		}
		return -1;
	}

	[Fact]
	public void AimedShotsFlyAlongTheirAngleAndLeaveAtKabe () {
		GameObject tama = dasu (gomori.tamaa, 0f, 0f);
		tama.GetComponent<tamaasc> ().kaku = 90f;
		tama.GetComponent<tamaasc> ().speed = 0.2f;
		susumu (10);
		// At angle 90 and speed 0.2 the shot climbs 0.2 a frame, so 10 frames give y 2 with x
		// unchanged.
		Assert.Equal (2f, tama.transform.position.y, 3);
		Assert.Equal (0f, tama.transform.position.x, 3);
		Assert.InRange (tobu (tama, 100), 30, 40);

		GameObject lazaO = dasu (gomori.lazaO, 0f, 0f);
		lazaO.GetComponent<lazaO> ().nerai = 180f;
		susumu (10);
		// With nerai 180, lazaO moves left 0.4 a frame (x -4 after 10 frames) and is turned to z
		// 180.
		Assert.Equal (-4f, lazaO.transform.position.x, 3);
		Assert.Equal (180f, lazaO.transform.localEulerAngles.z, 3);
		Assert.InRange (tobu (lazaO, 100), 15, 30);

		GameObject bakudan = dasu (gomori.bakudan, 0f, 0f);
		bakudan.GetComponent<bakudansc> ().nerai = -90f;
		susumu (10);
		// nerai -90 sends bakudan down at 0.12 a frame, so y is -1.2 after 10 frames.
		Assert.Equal (-1.2f, bakudan.transform.position.y, 3);
		Assert.InRange (tobu (bakudan, 200), 50, 80);
	}

	[Fact]
	public void CurvingShotBendsDownByKk () {
		GameObject tama = (GameObject)Object.Instantiate (gomori.tamamage, new Vector3 (6f, 5f, 0f), Quaternion.Euler (new Vector3 (0, 0, 180)));
		tama.GetComponent<magetama> ().kk = 0.01f;
		susumu (10);
		// Spawned at (6, 5) facing 180 degrees, it moves left 0.12 a frame to x 4.8 while kk bends
		// y below 4.5.
		Assert.Equal (4.8f, tama.transform.position.x, 3);
		Assert.True (tama.transform.position.y < 4.5f);
		Assert.True (tobu (tama, 200) > 0);
	}

	[Fact]
	public void BeamShotLeavesAfter101Frames () {
		GameObject laza = F<GameObject> (kata ("robo").GetComponent<Trobosc> (), "laza");
		GameObject tama = dasu (laza, 0f, 0f);
		Assert.Equal (101, tobu (tama, 200));
	}

	[Fact]
	public void IceBlockFallsToTwoShots () {
		GameObject koori = F<GameObject> (kata ("bosu").GetComponent<Tbosssc> (), "koori");
		jikisc jiki = GameObject.Find ("bloomjiki(Clone)").GetComponent<jikisc> ();
		GameObject tama = dasu (koori, 5f, 5f);
		susumu (1);
		Assert.True (tama.transform.position.x < 5f);
		dasu (jiki.syoB, tama.transform.position.x, 5f);
		susumu (3);
		// The first hit, from syoB, leaves the block in place; only the second, from syotto,
		// removes it.
		Assert.Equal (1, kazu ("koori(Clone)"));
		dasu (jiki.syotto, tama.transform.position.x, 5f);
		susumu (3);
		Assert.Equal (0, kazu ("koori(Clone)"));
	}

	[Fact]
	public void FireballTurnsBackAtTopAndBottom () {
		GameObject hi = dasu (gomori.honoox, 6f, 0f);
		hi.GetComponent<honooX> ().speed = 0.18f;
		hi.GetComponent<honooX> ().kaku = 120f;
		float ue = -100f, sita = 100f;
		for (int f = 0; f < 200; f++) {
			susumu (1);
			ue = System.Math.Max (ue, hi.transform.position.y);
			sita = System.Math.Min (sita, hi.transform.position.y);
		}
		// From (6, 0) at angle 120, the highest and lowest y must land near 7 and -7, showing it
		// turned back at both edges.
		Assert.InRange (ue, 7f, 7.5f);
		Assert.InRange (sita, -7f, -6.5f);
		Assert.True (tobu (hi, 200) > 0);
	}
}
