/*
 * Follows startup from logo to title to a running round through dankai and the joutai text.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TitleTests : Asobi {

	[Fact]
	public void LogoTitleAndZStartARound () {
		Assert.StartsWith ("-10 0 10 rogo title Tbotan", kidou.joutai ());
		susumu (110);
		// The logo lasts 110 frames at dankai -10; frame 111 hides it and moves to the title at 0.
		Assert.Equal (-10, c.dankai);
		susumu (1);
		Assert.False (c.rogo.GetComponent<RawImage> ().enabled);
		Assert.Equal (0, c.dankai);
		// z is ignored for the title's first 60 frames.
		susumu (10);
		susumu (1, "z");
		Assert.Equal (0, c.dankai);
		susumu (60);
		susumu (1, "z");
		Assert.Equal (1, c.dankai);
		susumu (53);
		Assert.Equal (10, c.dankai);
		Assert.StartsWith ("10 0 10 lifemoji lifewaku lifegeeji", kidou.joutai ());
		Assert.Equal (1, kazu ("popset(Clone)"));
		Assert.False (c.title.GetComponent<RawImage> ().enabled);
	}

	[Fact]
	public void ZLeavesTheLogoAtOnce () {
		susumu (1, "z");
		Assert.Equal (0, c.dankai);
		// Pressing z on the first frame skips straight to the title and sets siro's patan to 11.
		Assert.Equal (11, GameObject.Find ("siro").GetComponent<sirosc> ().patan);
	}
}
