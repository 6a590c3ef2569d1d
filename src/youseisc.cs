/*
 * Moves this object leftward each frame on a path chosen by the dankai stage of the gamen object's
 * canvassc, and destroys it after 800 frames or once it leaves x in ±20, y in ±15.
 */
using UnityEngine;

public class youseisc : MonoBehaviour {
	GameObject gamen;
	float kasoku;
	int ran;
	int t;
	int te;

	// Use this for initialization
	void Start () {
		gamen = GameObject.Find ("gamen");
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 pos = transform.position;
		t++;
		if (t == 1) {
			ran = Random.Range (2, 6);
		}
		if (gamen.GetComponent<canvassc> ().dankai < 40) {
			kasoku += 0.0008f;
			// ran / 2 is integer division: ran 2 or 3 gives 1, ran 4 or 5 gives 2, halving the
			// upward drift.
			transform.localPosition += new Vector3 (-0.1f, -0.05f + kasoku / (ran / 2), 0);
		}
		if (gamen.GetComponent<canvassc> ().dankai >= 40) {
			if (t > 200 + ran * 8) {
				kasoku += 0.005f;
			}
			transform.localPosition += new Vector3 (-0.1f + kasoku, 0 + kasoku / (ran / 2), 0);
		}
		te++;
		if (t > 800) {
			Destroy (gameObject);
		}
		if (pos.x < -20 || pos.x > 20 || pos.y < -15 || pos.y > 15) {
			Destroy (this.gameObject);
		}
	}
}
