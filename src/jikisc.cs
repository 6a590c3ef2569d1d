using UnityEngine;

/// <summary>
/// The player's ship: arrows move it, z fires the main shot and two sub shots, a hit by an enemy or an enemy
/// shot takes 1 life. patan 0 is under control; at life 0 it asks canvassc for the losing path (dankai 17) and
/// stops, as patan 20 does.
/// </summary>
public class jikisc : MonoBehaviour {

	public int patan;
	public GameObject syotto;
	public GameObject syoB;
	GameObject gamen;
	int ta;

	void Start () {
		gamen = GameObject.Find ("gamen");
	}

	void Update () {
		Vector3 pos = transform.position;
		switch (patan) {
		case 0:
			// Stays inside the screen.
			if (Input.GetKey ("up") && pos.y < 6.5f) {
				GetComponent<Transform> ().localPosition += new Vector3 (0f, 0.15f, 0f);
			}
			if (Input.GetKey ("down") && pos.y > -6.5f) {
				GetComponent<Transform> ().localPosition += new Vector3 (0f, -0.15f, 0f);
			}
			if (Input.GetKey ("left") && pos.x > -9f) {
				GetComponent<Transform> ().localPosition += new Vector3 (-0.15f, 0f, 0f);
			}
			if (Input.GetKey ("right") && pos.x < 9f) {
				GetComponent<Transform> ().localPosition += new Vector3 (0.15f, 0f, 0f);
			}

			// A volley every 5 frames while z is held.
			ta += 1;
			if (Input.GetKey ("z") && ta > 4) {
				ta = 0;
				Instantiate (syotto, transform.position, Quaternion.identity);
				Instantiate (syoB, transform.position, Quaternion.Euler (new Vector3 (0f, 0f, 10f)));
				Instantiate (syoB, transform.position, Quaternion.Euler (new Vector3 (0f, 0f, -10f)));
			}
			break;
		}
	}

	void OnTriggerEnter (Collider col) {
		int teki = LayerMask.NameToLayer ("teki");
		int tekitama = LayerMask.NameToLayer ("tekitama");
		if (patan == 0 && (col.gameObject.layer == teki || col.gameObject.layer == tekitama)) {
			gamen.GetComponent<canvassc> ().life -= 1;
			if (gamen.GetComponent<canvassc> ().life <= 0) {
				gamen.GetComponent<canvassc> ().dankai = 17;
				patan = 20;
			}
		}
	}
}
