/*
 * Spawns item prefabs, taken from the zako or robo prefab's item field, on the ship's position and
 * steps two frames for the pickup, then checks c.life and c.score.
 */
using UnityEngine;
using Xunit;

public class ItemTests : Asobi {

	GameObject jiki;

	public ItemTests () {
		jiki = round ();
		popset.GetComponent<popsetsc> ().speed = 0f;
	}

	void hirou (string name) {
		// robo's item for Ehaato, zako's for any other name.
		GameObject item = F<GameObject> (kata (name == "Ehaato" ? "robo" : "zako").GetComponent<MonoBehaviour> (), "item");
		dasu (item, jiki.transform.position.x, jiki.transform.position.y);
		susumu (2);
	}

	[Fact]
	public void HeartGivesALifeUnderTenAndPointsAtTen () {
		c.life = 9;
		hirou ("Ehaato");
		Assert.Equal (10, c.life);
		Assert.Equal (0, c.score);
		hirou ("Ehaato");
		Assert.Equal (10, c.life);
		Assert.Equal (1000, c.score);
	}

	[Fact]
	public void JewelGivesPointsAndFloatsAway () {
		c.life = 5;
		hirou ("Ejueru");
		Assert.Equal (1000, c.score);
		Assert.Equal (5, c.life);
		susumu (85);
		Assert.Equal (0, kazu ("Ejueru(Clone)"));
	}

	[Fact]
	public void AnItemNotTakenDriftsOffToTheLeft () {
		GameObject item = dasu (F<GameObject> (kata ("zako").GetComponent<A_ZAKOkihon> (), "item"), 6f, 6f);
		susumu (10);
		Assert.True (item.transform.position.x > 6f);
		susumu (200);
		Assert.Equal (0, kazu ("Ejueru(Clone)"));
		Assert.Equal (0, c.score);
	}
}
