using UnityEngine;
using UnityEngine.UI;

public class tenmetusc : MonoBehaviour {
	public bool ten;
	int t;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (ten) {
			t++;
			// The counter resets after passing 30, so the image toggles every 31 frames.
			if (t > 30) {
				t = 0;
				if (this.GetComponent<RawImage> ().enabled) {
					this.GetComponent<RawImage>().enabled = false;
				} else {
					this.GetComponent<RawImage> ().enabled = true;
				} 
			}

		}

	}
}
