/*
 * Tests the end paths through canvassc: makeru sets c.life to 1 and spawns a zako on the ship, and
 * the tests then count frames and check c.dankai and which RawImage is enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Losing (continue or not) and winning (results and rank).
public class EndTests : Asobi {

	/// <summary>
	/// Expects the overlap to take the last life within one frame (dankai 17), then steps 60 more
	/// frames before the caller checks where the losing path has reached.
	/// </summary>
	void makeru () {
		c.life = 1;
		GameObject jiki = GameObject.Find ("bloomjiki(Clone)");
		dasu (kata ("zako"), jiki.transform.position.x, jiki.transform.position.y);
		susumu (1);
		Assert.Equal (17, c.dankai);
		susumu (60);
	}

	/// <summary>
	/// If o has no RawImage, GetComponent gives null and reading enabled throws.
	/// </summary>
	bool miseru (GameObject o) {
		return o.GetComponent<RawImage> ().enabled;
	}

	[Fact]
	public void WithoutTheFinalBossALossShowsGameOverTheEndingAndTheTitle () {
		round ();
		makeru ();
		Assert.Null (GameObject.Find ("bloomjiki(Clone)"));
		Assert.Equal (0, kazu ("A_ZAKO(Clone)"));
		Assert.Equal (70, c.dankai);
		Assert.True (miseru (c.gameover));
		susumu (121);
		Assert.Equal (90, c.dankai);
		Assert.True (miseru (c.EDs));
		susumu (172);
		Assert.Equal (0, c.dankai);
		Assert.True (miseru (c.title));
	}

	[Fact]
	public void ContinueYesStartsANewRoundAtTheFinalBoss () {
		round ();
		// Set by hand; BossTests expects c.kon to be true once the final boss is in, and here it
		// turns the loss into the continue prompt.
		c.kon = true;
		makeru ();
		susumu (12);
		Assert.Equal (56, c.dankai);
		Assert.True (miseru (c.konhaato));
		susumu (1, "right");
		Assert.False (c.konyn);
		susumu (1, "left");
		Assert.True (c.konyn);
		Assert.Equal (-144f, c.konhaato.GetComponent<RectTransform> ().anchoredPosition.x);
		susumu (1, "z");
		Assert.Equal (60, c.dankai);
		susumu (53);
		Assert.Equal (10, c.dankai);
		Assert.Equal (10, c.life);
		susumu (80);
		Assert.NotNull (GameObject.Find ("bloomjiki(Clone)"));
		Assert.NotNull (GameObject.Find ("gomori(Clone)"));
	}

	[Fact]
	public void ContinueNoShowsGameOver () {
		round ();
		c.kon = true;
		makeru ();
		susumu (12);
		susumu (1, "left");
		susumu (1, "z");
		Assert.Equal (70, c.dankai);
		Assert.True (miseru (c.gameover));
		Assert.False (miseru (c.konmoji));
	}

	[Theory]
	[InlineData (124000, 6, "ranks(Clone)")]
	[InlineData (129999, 0, "ranka(Clone)")]
	[InlineData (115000, 0, "ranka(Clone)")]
	[InlineData (100000, 0, "rankb(Clone)")]
	[InlineData (99999, 0, "rankc(Clone)")]
	[InlineData (80000, 0, "rankc(Clone)")]
	[InlineData (79999, 0, "rankd(Clone)")]
	public void ResultsAddLifeBonusAndShowTheRank (int score, int life, string rank) {
		round ();
		popset.GetComponent<popsetsc> ().speed = 0f;
		c.score = score;
		c.life = life;
		c.dankai = 40;
		// Stops at dankai 42 or after 400 frames, so a slow tally fails the assertion below
		// instead of looping forever.
		for (int f = 0; f < 400 && c.dankai != 42; f++) {
			susumu (1);
		}
		Assert.Equal (42, c.dankai);
		// Example: 124000 with 6 lives gives 130000 and ranks; the other rows have 0 lives, so the
		// rank follows the score alone, with ranka from 115000 to 129999.
		Assert.Equal (score + life * 1000, c.score);
		Assert.Equal (1, kazu (rank));
		susumu (1, "z");
		susumu (52);
		Assert.Equal (90, c.dankai);
		Assert.True (miseru (c.EDs));
		Assert.Null (GameObject.Find ("bloomjiki(Clone)"));
		susumu (172);
		Assert.Equal (0, c.dankai);
	}
}
