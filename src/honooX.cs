using UnityEngine;

/// <summary>
/// Spinning projectile that moves at a fixed angle and speed and bounces between vertical limits.
/// </summary>
public class honooX : MonoBehaviour {

	public float rollz;
	public float kaku;
	public float speed;
	float xss;
	float yss;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

		rollz -= 3f;
		GetComponent<Transform> ().localRotation = Quaternion.Euler (new Vector3 (0f, 0f, rollz));

		// kaku is in degrees; PI/180 converts it to radians for Cos and Sin.
		xss = Mathf.Cos (kaku * Mathf.PI / 180f) * speed;
		yss = Mathf.Sin (kaku * Mathf.PI / 180f) * speed;

		GetComponent<Transform>().localPosition += new Vector3(xss,yss,0f);

		Vector2 pos = transform.position;

		if (pos.y < -6.5f || pos.y > 7f)
		{
			// Negating the angle flips the vertical direction; the position is not clamped, so it
			// may flip again the next frame while still outside the band.
			kaku *= -1;
		}

	}

	void OnTriggerExit(Collider col){

		// Destroyed once it leaves a collider on the kabe layer.
		int Layerkabe = LayerMask.NameToLayer ("kabe");

		if(col.gameObject.layer == Layerkabe)
		Destroy (this.gameObject);
	}
	}
