/*
 * Moves a bullet along angle kaku in degrees at a speed that grows by kk each frame, and destroys
 * it on leaving a kabe trigger or when its life runs out.
 */
using UnityEngine;

public class tamacsc : MonoBehaviour {
	public float speed;
	public float kk;
	public float kaku;
	float life = 5f;
	int damea = 3;
	int dameb = 2;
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
		// Life starts at 5, so two syotto_a hits (3 each) or three syotto_b hits (2 each) bring it
		// to zero or below, and this check removes the bullet on the next frame.
		if(life <= 0f){
			Destroy(gameObject);
		}
	}
	void OnTriggerExit(Collider col) {
		int LayerNo = LayerMask.NameToLayer("kabe");
		if(col.gameObject.layer == LayerNo) {
			Destroy(gameObject);
		}
	}
	
	void OnTriggerEnter(Collider syoa) {
		int LayerNoa = LayerMask.NameToLayer("syotto_a");
		int LayerNob = LayerMask.NameToLayer("syotto_b");
		if(syoa.gameObject.layer == LayerNoa) {
			life -= damea;
		}
		if(syoa.gameObject.layer == LayerNob) {
			life -= dameb;
		}
	}
}
