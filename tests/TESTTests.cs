/*
 * Attaches a TEST emitter to a new object with gomori's honoox prefab. It checks that none exists
 * after 59 frames, that one appears on frame 60 at angle 120 and speed 0.18, and that a second
 * appears at -120 sixty frames later.
 */
using UnityEngine;
using Xunit;

public class TESTTests : Asobi {

	[Fact]
	public void EmitsAFireballEvery60FramesAtAlternatingAngles () {
		TEST emitter = new GameObject ("TEST").AddComponent<TEST> ();
		emitter.honoox = kata ("gomori").GetComponent<teki_gomorisc> ().honoox;
		susumu (59);
		Assert.Equal (0, kazu ("honoox(Clone)"));
		susumu (1);
		honooX[] hi = Object.FindObjectsOfType<honooX> ();
		Assert.Single (hi);
		Assert.Equal (120f, hi [0].kaku);
		Assert.Equal (0.18f, hi [0].speed);
		susumu (60);
		hi = Object.FindObjectsOfType<honooX> ();
		Assert.Equal (2, hi.Length);
		Assert.Equal (-120f, hi [1].kaku);
	}
}
