using UnityEngine;

public class syoBsc : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Local X, so a rotated shot flies along its own facing.
		transform.Translate (0.75f,0,0);
		Vector2 pos = transform.position;
		// Removed once it leaves a 20 by 16 box around the origin.
		if(pos.x > 10f || pos.x < -10f || pos.y < -8f || pos.y > 8f) {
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
