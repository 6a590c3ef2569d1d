/*
 * Once kaisi is set, counts frames and spawns a fixed wave of prefab instances at hardcoded
 * positions: one bloomjiki at frame 10 and four yousei at frame 50.
 */
using UnityEngine;
using UnityEngine.UI;

public class tekiup : MonoBehaviour {
	public GameObject bloomjiki;
	public GameObject yousei;
	public bool kaisi;
	int t;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// The counter advances only while kaisi is true, so clearing it pauses the schedule
		// without resetting it; because t keeps rising past 50, each spawn fires once.
		if (kaisi) {
			t++;
			if (t == 10) {
				Instantiate (bloomjiki, new Vector3 (-3, 0, 0), Quaternion.identity);
			}
			if (t == 50) {
				Instantiate (yousei, new Vector3 (18, 5, 4), Quaternion.Euler (new Vector3 (-90, 90, 0)));
				Instantiate (yousei, new Vector3 (15, 0, -10), Quaternion.Euler (new Vector3 (-90, 90, 0)));
				Instantiate (yousei, new Vector3 (13, -2, 5), Quaternion.Euler (new Vector3 (-90, 90, 0)));
				Instantiate (yousei, new Vector3 (18, -5, 10), Quaternion.Euler (new Vector3 (-90, 90, 0)));

			}
		}

	}
}
