/*
 * Shows one digit on this object's RawImage by picking among the ten kazu textures by suuji,
 * swapping the texture only on frames where henka is 1 and then clearing the flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class tensuusc : MonoBehaviour {
	public int suuji;
	public int henka;
	public Texture kazu0;
	public Texture kazu1;
	public Texture kazu2;
	public Texture kazu3;
	public Texture kazu4;
	public Texture kazu5;
	public Texture kazu6;
	public Texture kazu7;
	public Texture kazu8;
	public Texture kazu9;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Callers must set henka to 1 after changing suuji, otherwise the shown digit keeps its
		// previous texture.
		if (henka == 1) {
			if (suuji == 0) {
				this.GetComponent<RawImage> ().texture = kazu0;
			} else if (suuji == 1) {
				this.GetComponent<RawImage> ().texture = kazu1;
			} else if (suuji == 2) {
				this.GetComponent<RawImage> ().texture = kazu2;
			} else if (suuji == 3) {
				this.GetComponent<RawImage> ().texture = kazu3;
			} else if (suuji == 4) {
				this.GetComponent<RawImage> ().texture = kazu4;
			} else if (suuji == 5) {
				this.GetComponent<RawImage> ().texture = kazu5;
			} else if (suuji == 6) {
				this.GetComponent<RawImage> ().texture = kazu6;
			} else if (suuji == 7) {
				this.GetComponent<RawImage> ().texture = kazu7;
			} else if (suuji == 8) {
				this.GetComponent<RawImage> ().texture = kazu8;
			} else if (suuji == 9) {
				this.GetComponent<RawImage> ().texture = kazu9;
			}
			// The flag is cleared even when suuji is outside 0 to 9, in which case no branch
			// matched and the old texture stays.
			henka = 0;
		}
	}
}
