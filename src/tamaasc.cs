/*
 * Moves a bullet along the fixed angle kaku in degrees, so 0 goes right and 90 goes up, with speed
 * growing by kk each frame. It is destroyed on leaving a kabe-layer trigger.
 */
using UnityEngine;

public class tamaasc : MonoBehaviour {
	public float speed;
	public float kk;
	public float kaku;
	float xss;
	float yss;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		speed += kk;
		xss = Mathf.Cos(kaku*Mathf.PI/180f) * speed;
		yss = Mathf.Sin(kaku*Mathf.PI/180f) * speed;
		GetComponent<Transform>().localPosition += new Vector3(xss, yss, 0);
	}
	void OnTriggerExit(Collider col) {
		int LayerNo = LayerMask.NameToLayer("kabe");
		if(col.gameObject.layer == LayerNo) {
			Destroy(gameObject);
		}
	}
}
