/*
 * Spawns each boss from the round's popsetsc prefabs after round() has brought the ship in, with
 * the popsetsc speed set to 0. Frames then advance through matu, which holds c.life at 10 while
 * waiting and logs each change of the given script's keitai field into the shared list. Damage
 * comes from utu, which spawns the ship's syotto prefab on the target, and uti repeats that every
 * other frame. Each test checks score steps and object counts by name, and ends by comparing the
 * logged keitai order.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The mid boss, the final boss and its parts, each from the round's prefab with the ship kept alive.
public class BossTests : Asobi {

	GameObject jiki;
	popsetsc ps;
	/// <summary>
	/// Shared by every matu call in a test; only consecutive repeats are dropped, so a value can
	/// come back after another one (the mid boss's 10, 15, 16 loop).
	/// </summary>
	List<int> keitai = new List<int> ();

	public BossTests () {
		jiki = round ();
		ps = popset.GetComponent<popsetsc> ();
		// The mid boss tests expect this to read 0 while the boss is in and 0.01 once it is gone.
		ps.speed = 0f;
	}

	// Frames until the condition holds, recording each new keitai of the script; false if it never does.
	bool matu (MonoBehaviour sc, System.Func<bool> joken, int frames) {
		for (int f = 0; f < frames; f++) {
			// Checked before each frame, so a condition that is already true returns at once
			// without stepping; the check after the loop catches one that turns true on the last
			// frame.
			if (joken ()) {
				return true;
			}
			// Reset before every frame, so however many hits the ship takes while the test waits,
			// each frame starts at life 10.
			c.life = 10;
			susumu (1);
			// Read after the frame, by reflection; if the script's type has no keitai field,
			// GetField gives null and F throws.
			int k = F<int> (sc, "keitai");
			// Example: readings 10, 10, 15, 10 append 10, 15, 10.
			if (keitai.Count == 0 || keitai [keitai.Count - 1] != k) {
				keitai.Add (k);
			}
		}
		return joken ();
	}

	void utu (GameObject teki) {
		// The ship's shot prefab is placed on the target's current world position with no
		// rotation.
		Object.Instantiate (jiki.GetComponent<jikisc> ().syotto, teki.transform.position, Quaternion.identity);
	}

	[Fact]
	public void MidBossEntersFiresChangesStageAndIsBeaten () {
		Tbosssc bosu = dasu (kata ("bosu"), -20f, -20f).GetComponent<Tbosssc> ();
		Assert.True (matu (bosu, () => F<int> (bosu, "keitai") == 10, 600));
		Assert.Equal (0f, ps.speed);
		Assert.True (matu (bosu, () => kazu ("tamaa(Clone)") > 0, 30));
		bosu.life = 8601;
		utu (bosu.gameObject);
		Assert.True (matu (bosu, () => c.score == 3000, 5));
		Assert.True (matu (bosu, () => F<int> (bosu, "keitai") == 30, 600));
		Assert.True (matu (bosu, () => bosu.lazaI.GetComponent<CapsuleCollider> ().enabled, 400));
		bosu.life = 7201;
		utu (bosu.gameObject);
		// The script object keeps its fields after its object is destroyed, so matu can go on
		// reading keitai while it waits for the count to reach 0.
		Assert.True (matu (bosu, () => kazu ("bosu(Clone)") == 0, 200));
		Assert.Equal (15000, c.score);
		Assert.Equal (0.01f, ps.speed);
		Assert.Equal (1, kazu ("Ehaato(Clone)"));
		Assert.Equal (new[] { 1, 5, 10, 17, 19, 20, 29, 30, 99, 100 }, keitai.ToArray ());
	}

	[Fact]
	public void MidBossLeavesAfterThreeLaserCyclesIfNotBeaten () {
		Tbosssc bosu = dasu (kata ("bosu"), -20f, -20f).GetComponent<Tbosssc> ();
		Assert.True (matu (bosu, () => kazu ("bosu(Clone)") == 0, 9000));
		Assert.Equal (0, c.score);
		Assert.Equal (0.01f, ps.speed);
		Assert.Equal (0, kazu ("Ehaato(Clone)"));
		// With no damage the expected log runs 10, 15, 16 four times and 19, 20, 29, 30, 40 three
		// times before 80; the 9000 frames only bound the wait.
		Assert.Equal (new[] { 1, 5, 10, 15, 16, 10, 15, 16, 10, 15, 16, 10, 15, 16, 18, 19, 20, 29, 30, 40, 19, 20, 29, 30, 40, 19, 20, 29, 30, 40, 80 }, keitai.ToArray ());
	}

	[Fact]
	public void TheLowerTkenStaysUpsideDownThroughItsLaserSweep () {
		teki_gomorisc gomori = dasu (kata ("gomori"), -30f, 4f).GetComponent<teki_gomorisc> ();
		Assert.True (matu (gomori, () => gomori.keitai == 10, 400));
		// Array.Find takes the first Tken with ban -1 in creation order, or null if there is none,
		// and the matu below would then throw.
		Tken sita = System.Array.Find (Object.FindObjectsOfType<Tken> (), k => k.ban == -1);
		Assert.True (matu (sita, () => F<int> (sita, "keitai") == 11, 600));
		Assert.True (matu (sita, () => F<int> (sita, "keitai") == 10, 400));
		// rotation times (0, 1, 0) is the object's world up axis; a y of -1, to 4 decimals, means
		// it points straight down.
		Assert.Equal (-1f, (sita.transform.rotation * new Vector3 (0f, 1f, 0f)).y, 4);
	}

	// Shoots at the target every other frame until the condition holds.
	bool uti (MonoBehaviour sc, GameObject teki, System.Func<bool> joken, int frames) {
		int f = 0;
		// f counts condition checks, one per frame, so a shot goes in on checks 0, 2, 4 and so on:
		// one every other frame, with one more on matu's final check if f is even then.
		return matu (sc, () => { if (f++ % 2 == 0) utu (teki); return joken (); }, frames);
	}

	[Fact]
	public void FinalBossAndItsPartsRunTheirPhasesInOrder () {
		teki_gomorisc gomori = dasu (kata ("gomori"), -30f, 4f).GetComponent<teki_gomorisc> ();
		Assert.True (matu (gomori, () => gomori.keitai == 10, 400));
		Assert.True (c.kon);
		Assert.Equal (0f, ps.speed);
		// Taken before either one dies, so ken still holds both scripts for the loop below after
		// their objects are gone.
		Tken[] ken = Object.FindObjectsOfType<Tken> ();
		Assert.Equal (2, ken.Length);
		Assert.True (matu (gomori, () => kazu ("tamab(Clone)") > 0, 100));
		// Tken sweeps its laser while the boss is in 11, and each gives 5000.
		Assert.True (matu (gomori, () => kazu ("lazak(Clone)") > 0, 400));
		int s = c.score;
		foreach (Tken k in ken) {
			// Both shots are spawned before any frame runs, so both Tken are hit within the same
			// five-frame wait.
			k.life = 1;
			utu (k.gameObject);
		}
		Assert.True (matu (gomori, () => c.score == s + 10000, 5));
		// gomori.kazu is a field of the boss script, not the helper that counts objects by name.
		Assert.Equal (2, gomori.kazu);
		Assert.True (matu (gomori, () => kazu ("bakudan(Clone)") > 0, 600));
		// 700 damage ends phase 10 or 11 for 8000.
		s = c.score;
		Assert.True (uti (gomori, gomori.gameObject, () => gomori.keitai == 15, 1000));
		Assert.Equal (s + 8000, c.score);
		Assert.True (matu (gomori, () => kazu ("kurageko(Clone)") > 0, 20));
		Tkurageko ko = Object.FindObjectsOfType<Tkurageko> () [0];
		s = c.score;
		Assert.True (uti (gomori, ko.gameObject, () => c.score == s + 200, 60));
		Assert.True (matu (gomori, () => gomori.keitai == 20, 400));
		Tkurage kurage = Object.FindObjectsOfType<Tkurage> () [0];
		Assert.True (matu (gomori, () => kazu ("tamamage(Clone)") > 0, 600));
		Assert.True (matu (gomori, () => kazu ("lazaO(Clone)") > 0, 800));
		s = c.score;
		kurage.life = 1;
		// Life 1 lets the first shot from uti end the Tkurage; the wait is for the boss's keitai
		// 26, not for the Tkurage to go.
		Assert.True (uti (gomori, kurage.gameObject, () => gomori.keitai == 26, 60));
		Assert.Equal (s + 8000, c.score);
		// Four arms come, fire their lasers, and each gives 2000.
		Assert.True (matu (gomori, () => gomori.keitai == 34, 600));
		// Read once keitai is 34; the four Gop scripts come in creation order.
		Gop[] ude = Object.FindObjectsOfType<Gop> ();
		Assert.Equal (4, ude.Length);
		// Only the first arm's laser collider is checked, as the sign that the lasers are live.
		Assert.True (matu (gomori, () => ude [0].laza.GetComponent<BoxCollider> ().enabled, 600));
		s = c.score;
		foreach (Gop g in ude) {
			g.life = 1;
			utu (g.gameObject);
			// The condition is always false, so this only steps three frames between kills, still
			// holding life at 10, and its result is ignored.
			matu (gomori, () => false, 3);
		}
		Assert.True (matu (gomori, () => c.score == s + 8000, 100));
		Assert.True (matu (gomori, () => gomori.keitai == 60, 4000));
		s = c.score;
		// Waits on c.dankai reaching 40, not on a keitai, with a shot every other frame until
		// then.
		Assert.True (uti (gomori, gomori.gameObject, () => c.dankai == 40, 2000));
		Assert.Equal (s + 20000, c.score);
		// Keeps first appearances only, so a keitai the boss returns to later appears once, at its
		// first place.
		var junban = new List<int> ();
		foreach (int k in keitai) {
			if (!junban.Contains (k)) {
				junban.Add (k);
			}
		}
		Assert.Equal (new[] { 0, 1, 2, 3, 10, 11, 15, 17, 20, 26, 30, 31, 32, 33, 34, 35, 40, 41, 50, 51, 52, 60, 99, 100 }, junban.ToArray ());
	}
}
