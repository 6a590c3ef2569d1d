/*
 * Drives a shot straight right at 0.7 units a frame and removes it past x = 10 or when it hits the
 * teki layer.
 */
using UnityEngine;

public class syottosc : MonoBehaviour {
	int keitai;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		switch(keitai) {
		case 0:
			GetComponent<Transform>().localPosition += new Vector3(0.7f,0,0);
			// Only the first frame reshapes the shot into a long thin bar, and keitai then stays
			// 1.
			GetComponent<Transform>().localScale = new Vector3(2f,0.1f,0.1f);
			keitai = 1;
			break;
		case 1:
			GetComponent<Transform>().localPosition += new Vector3(0.7f,0,0);
			break;
		}
		Vector2 pos = transform.position;
		if(pos.x > 10f) {
			Destroy(gameObject);
		}
	}
	void OnTriggerEnter(Collider col) {
		int LayerNo = LayerMask.NameToLayer("teki");
		if(col.gameObject.layer == LayerNo) {
			Destroy(gameObject);
		}
	}
}
