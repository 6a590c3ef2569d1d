/*
 * Checks the ship's control after round(): arrow keys move it, z fires one syotto and two syoB,
 * and an enemy shot or body on it takes one life. tamaa is the gaikotu prefab's tama, spawned on
 * the ship as the enemy shot.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : Asobi {

	GameObject tamaa { get { return F<GameObject> (kata ("gaikotu").GetComponent<Tgaikotusc> (), "tama"); } }

	[Fact]
	public void ArrowsMoveZFiresAndHitsTakeLife () {
		GameObject jiki = round ();
		popset.GetComponent<popsetsc> ().speed = 0f;
		Vector3 p = jiki.transform.position;
		susumu (10, "up", "right");
		// Ten frames of up and right give 1.5 on each axis, 0.15 a frame, checked to 3 decimals.
		Assert.Equal (p.y + 1.5f, jiki.transform.position.y, 3);
		Assert.Equal (p.x + 1.5f, jiki.transform.position.x, 3);
		susumu (1, "z");
		Assert.Equal (1, kazu ("syotto(Clone)"));
		Assert.Equal (2, kazu ("syoB(Clone)"));
		dasu (tamaa, jiki.transform.position.x, jiki.transform.position.y);
		susumu (1);
		Assert.Equal (9, c.life);
		dasu (kata ("zako"), jiki.transform.position.x, jiki.transform.position.y);
		susumu (1);
		Assert.Equal (8, c.life);
	}

	[Fact]
	public void LastLifeStartsTheLosingPathOnceAndStopsTheShip () {
		GameObject jiki = round ();
		popset.GetComponent<popsetsc> ().speed = 0f;
		c.life = 1;
		dasu (tamaa, jiki.transform.position.x, jiki.transform.position.y);
		susumu (1);
		Assert.Equal (0, c.life);
		Assert.Equal (17, c.dankai);
		Vector3 p = jiki.transform.position;
		// A second shot half a unit away, with up held, must change nothing: life stays 0, dankai
		// moves on to 18, and the position, compared to two decimals, stays put.
		dasu (tamaa, p.x + 0.5f, p.y);
		susumu (1, "up");
		Assert.Equal (0, c.life);
		Assert.Equal (18, c.dankai);
		Assert.Equal (p.ToString (), jiki.transform.position.ToString ());
	}

	[Fact]
	public void Patan20EndsControl () {
		GameObject jiki = round ();
		jiki.GetComponent<jikisc> ().patan = 20;
		Vector3 p = jiki.transform.position;
		susumu (10, "z", "down");
		Assert.Equal (p.ToString (), jiki.transform.position.ToString ());
		Assert.Equal (0, kazu ("syotto(Clone)"));
	}

	[Fact]
	public void MainShotsTakeThreeAndSubShotsTwo () {
		round ();
		popset.GetComponent<popsetsc> ().speed = 0f;
		GameObject zako = dasu (kata ("zako"), 5f, 5f);
		susumu (1);
		dasu (F<GameObject> (GameObject.Find ("bloomjiki(Clone)").GetComponent<jikisc> (), "syotto"), 5f, 5f);
		susumu (1);
		// Example: one syotto leaves the zako at 9, and one syoB then takes it to 7, a drop of 2.
		Assert.Equal (9, zako.GetComponent<A_ZAKOkihon> ().life);
		dasu (F<GameObject> (GameObject.Find ("bloomjiki(Clone)").GetComponent<jikisc> (), "syoB"), 5f, 5f);
		susumu (1);
		Assert.Equal (7, zako.GetComponent<A_ZAKOkihon> ().life);
	}
}
