/*
 * Each row spawns one enemy prefab at (x, y) and steps frames with c.life held at 10, noting
 * whether its shot appeared. Then it spawns a ship shot on the enemy every other frame until the
 * item shows, and checks for the explosion, the score and the item.
 */
using UnityEngine;
using Xunit;

// The stage enemies, each from the round's prefab with the round held still: it moves, fires, and, shot down,
// leaves an explosion, its points and an item.
public class EnemyTests : Asobi {

	[Theory]
	[InlineData ("zako", 0, 6f, 3f, 1, null, 1000, "Ejueru(Clone)")]
	[InlineData ("gaikotu", 0, 13f, 2f, 200, "tamaa(Clone)", 800, "Ejueru(Clone)")]
	[InlineData ("gaikotu", 0, 4f, 10f, 200, "tamaa(Clone)", 800, "Ejueru(Clone)")]
	[InlineData ("musi", 0, 13f, 4f, 250, "lazaM", 1500, "Ejueru(Clone)")]
	[InlineData ("robo", 0, 7f, 10f, 200, "tamaa(Clone)", 3000, "Ehaato(Clone)")]
	[InlineData ("medama", 0, 13f, -3f, 200, "tamaa(Clone)", 300, "Ejueru(Clone)")]
	[InlineData ("medama", 1, -8f, 2f, 150, "tamaa(Clone)", 300, "Ejueru(Clone)")]
	[InlineData ("medama", 2, 13f, 4f, 40, null, 300, "Ejueru(Clone)")]
	[InlineData ("medama", 3, 13f, -4f, 40, null, 300, "Ejueru(Clone)")]
	[InlineData ("kuragelife", 0, 13f, 3f, 100, null, 500, "Ejueru(Clone)")]
	public void MovesFiresAndDiesForPointsAndAnItem (string name, int ban, float x, float y, int frames, string tama, int ten, string item) {
		GameObject jiki = round ();
		popset.GetComponent<popsetsc> ().speed = 0f;
		GameObject teki = dasu (kata (name), x, y);
		if (teki.GetComponent<Tmedamasc> () != null) {
			// ban is applied only when the prefab has a Tmedamasc.
			teki.GetComponent<Tmedamasc> ().ban = ban;
		}
		bool utta = false;
		for (int f = 0; f < frames; f++) {
			c.life = 10;
			susumu (1);
			// lazaM is read through its collider on the Tmusisc rather than counted by name; a
			// null tama counts objects named "-", which the test expects to be none.
			utta |= tama == "lazaM" ? teki.GetComponent<Tmusisc> ().lazaM.GetComponent<CapsuleCollider> ().enabled : kazu (tama ?? "-") > 0;
		}
		if (name != "zako") {
			// Compared as strings to two decimals, so a move under 0.005 counts as none; zako is
			// left out of this check.
			Assert.NotEqual (new Vector3 (x, y, 0f).ToString (), teki.transform.position.ToString ());
		}
		Assert.Equal (tama != null, utta);
		GameObject syotto = jiki.GetComponent<jikisc> ().syotto;
		bool baku = false;
		for (int f = 0; f < 400 && kazu (item) == 0; f++) {
			if (f % 2 == 0) {
				dasu (syotto, teki.transform.position.x, teki.transform.position.y).transform.position = teki.transform.position;
			}
			c.life = 10;
			susumu (1);
			baku |= kazu ("baku(Clone)") > 0;
		}
		Assert.True (baku);
		Assert.Equal (ten, c.score);
		Assert.Equal (1, kazu (item));
		// The loop stops as soon as one item appears, so exactly one is expected, and the enemy
		// must be gone.
		Assert.Equal (0, kazu (name + "(Clone)"));
	}
}
