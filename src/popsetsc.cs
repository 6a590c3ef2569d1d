using UnityEngine;

/// <summary>
/// The round. kyori advances by speed each frame, so a boss that sets speed to 0 holds the round; at each mark
/// the next enemies come, then the mid boss, then the final boss with the duel banner (dankai 11). With kon, a
/// continue, the round starts just before the final boss. It leaves when canvassc's tekikesi is set.
/// </summary>
public class popsetsc : MonoBehaviour {

	public bool kon;
	public float speed = 0.01f;
	public GameObject zako;
	public GameObject gaikotu;
	public GameObject musi;
	public GameObject robo;
	public GameObject medama;
	public GameObject kuragelife;
	public GameObject bosu;
	public GameObject gomori;
	GameObject gamen;
	float kyori;
	int ban;

	void Start () {
		gamen = GameObject.Find ("gamen");
		if (kon) {
			kyori = 15.5f;
			ban = 7;
		}
	}

	void Update () {
		kyori += speed;
		switch (ban) {
		case 0:
			if (kyori > 1.5f) {
				Instantiate (kuragelife, new Vector3 (13f, 3f, 0f), Quaternion.identity);
				Instantiate (kuragelife, new Vector3 (13f, -3f, 0f), Quaternion.identity);
				ban = 1;
			}
			break;
		case 1:
			// Tgaikotusc: from behind past x 8, or dropping from above to orbit the origin.
			if (kyori > 3f) {
				Instantiate (gaikotu, new Vector3 (13f, 2f, 0f), Quaternion.identity);
				Instantiate (gaikotu, new Vector3 (4f, 10f, 0f), Quaternion.identity);
				ban = 2;
			}
			break;
		case 2:
			if (kyori > 5f) {
				((GameObject)Instantiate (medama, new Vector3 (13f, -3f, 0f), Quaternion.identity)).GetComponent<Tmedamasc> ().ban = 0;
				((GameObject)Instantiate (medama, new Vector3 (13f, 4f, 0f), Quaternion.identity)).GetComponent<Tmedamasc> ().ban = 2;
				ban = 3;
			}
			break;
		case 3:
			if (kyori > 7f) {
				Instantiate (musi, new Vector3 (13f, 4f, 0f), Quaternion.identity);
				Instantiate (musi, new Vector3 (13f, -4f, 0f), Quaternion.identity);
				ban = 4;
			}
			break;
		case 4:
			if (kyori > 9f) {
				((GameObject)Instantiate (medama, new Vector3 (-8f, 2f, 0f), Quaternion.identity)).GetComponent<Tmedamasc> ().ban = 1;
				((GameObject)Instantiate (medama, new Vector3 (13f, -4f, 0f), Quaternion.identity)).GetComponent<Tmedamasc> ().ban = 3;
				ban = 5;
			}
			break;
		case 5:
			if (kyori > 11f) {
				Instantiate (robo, new Vector3 (7f, 10f, 0f), Quaternion.identity);
				Instantiate (zako, new Vector3 (8f, -3f, 0f), Quaternion.identity);
				ban = 6;
			}
			break;
		case 6:
			// The mid boss sets speed to 0 until it is beaten or leaves.
			if (kyori > 15f) {
				Instantiate (bosu, new Vector3 (-20f, -20f, 25f), Quaternion.identity);
				ban = 7;
			}
			break;
		case 7:
			if (kyori > 16f) {
				Instantiate (gomori, new Vector3 (-30f, 4f, 20f), Quaternion.identity);
				gamen.GetComponent<canvassc> ().dankai = 11;
				ban = 8;
			}
			break;
		}

		if (gamen.GetComponent<canvassc> ().tekikesi) {
			Destroy (gameObject);
		}
	}
}
