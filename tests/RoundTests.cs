/*
 * Steps rounds frame by frame and checks what appears and when. The long test records each enemy
 * name the first time it is counted, sets life to 10 every frame, and ends once gomori shows up.
 * The short tests check a fairy's step once the round is over, and check that a continue starts at
 * the final boss.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class RoundTests : Asobi {

	static readonly string[] junban = { "kuragelife(Clone)", "gaikotu(Clone)", "medama(Clone)", "musi(Clone)", "robo(Clone)", "A_ZAKO(Clone)", "bosu(Clone)", "gomori(Clone)" };

	[Fact]
	public void ShipFairiesStageEnemiesMidBossThenFinalBossWithDuel () {
		Assert.NotNull (round ());
		susumu (50);
		Assert.Equal (4, kazu ("yousei(Clone)"));
		var mieta = new List<string> ();
		popsetsc ps = popset.GetComponent<popsetsc> ();
		for (int f = 0; f < 3000 && !mieta.Contains ("gomori(Clone)"); f++) {
			c.life = 10;
			susumu (1);
			foreach (string name in junban) {
				if (!mieta.Contains (name) && kazu (name) > 0) {
					mieta.Add (name);
				}
			}
			GameObject bosu = GameObject.Find ("bosu(Clone)");
			if (bosu != null && F<int> (bosu.GetComponent<Tbosssc> (), "keitai") == 5) {
				// The mid boss holds the round until it is beaten.
				Assert.Equal (0f, ps.speed);
				susumu (300);
				Assert.Null (GameObject.Find ("gomori(Clone)"));
				bosu.GetComponent<Tbosssc> ().life = 7000;
			}
		}
		// mieta is filled in first-seen order, so this fails if any enemy is missing or arrives
		// out of junban's order.
		Assert.Equal (junban, mieta.ToArray ());
		Assert.Equal (11, c.dankai);
		c.tekikesi = true;
		susumu (1);
		Assert.Null (GameObject.Find ("popset(Clone)"));
	}

	[Fact]
	public void AFairyMovesOnceAFrameAfterTheRoundIsOver () {
		round ();
		susumu (52);
		youseisc yousei = GameObject.Find ("yousei(Clone)").GetComponent<youseisc> ();
		c.dankai = 70;
		float x = yousei.transform.position.x;
		susumu (1);
		// At dankai 70 the fairy is expected to move by kasoku minus 0.1 in one frame; the 4 is
		// the decimal precision.
		Assert.Equal (x - 0.1f + F<float> (yousei, "kasoku"), yousei.transform.position.x, 4);
	}

	[Fact]
	public void AContinueStartsAtTheFinalBoss () {
		c.kon = true;
		round ();
		susumu (60);
		Assert.NotNull (GameObject.Find ("gomori(Clone)"));
		Assert.Equal (0, kazu ("kuragelife(Clone)"));
	}
}
