using UnityEngine;

/// <summary>
/// The camera: patan 1 shakes it for a few frames, then it returns to its place; narasu plays music number bgm
/// once through its AudioSource.
/// </summary>
public class kamera : MonoBehaviour {

	public int patan;
	public int bgm;
	public bool narasu;
	public AudioClip[] kyoku;
	int t;
	Vector3 moto;

	void Start () {
		moto = GetComponent<Transform> ().localPosition;
	}

	void Update () {
		switch (patan) {
		case 1:
			t += 1;
			// Shakes up and down by 0.2 each frame.
			if (t % 2 == 0) {
				GetComponent<Transform> ().localPosition = moto + new Vector3 (0f, 0.2f, 0f);
			} else {
				GetComponent<Transform> ().localPosition = moto + new Vector3 (0f, -0.2f, 0f);
			}
			if (t > 20) {
				t = 0;
				GetComponent<Transform> ().localPosition = moto;
				patan = 0;
			}
			break;
		}

		if (narasu) {
			GetComponent<AudioSource> ().clip = kyoku [bgm];
			GetComponent<AudioSource> ().Play ();
			narasu = false;
		}
	}
}
