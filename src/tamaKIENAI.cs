using UnityEngine;

public class tamaKIENAI : MonoBehaviour {
	public float speed;
	public float kk;
	public float kaku;
	float xss;
	float yss;
	int t;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// kk is added every frame, so a negative kk slows or reverses the bullet.
		speed += kk;
		xss = Mathf.Cos(kaku*Mathf.PI/180f) * speed;
		yss = Mathf.Sin(kaku*Mathf.PI/180f) * speed;
		GetComponent<Transform>().localPosition += new Vector3(xss, yss, 0);
		t++;
		// Removed after 101 frames, so the lifetime depends on frame rate.
		if(t > 100) {
			Destroy(gameObject);
		}
	}
}
