/*
 * Runs a smaller enemy through a state machine in keitai whose route is chosen once from where it
 * spawns. Right of x 8, it swoops to x 5, circles while firing aimed triples and then flies off up
 * and left; otherwise it drops to y 0, orbits the origin firing occasional aimed single shots,
 * then rises away. OnTriggerEnter lowers life, and once life reaches 0, Update switches to a
 * defeat sequence that scores 800, spawns an explosion and an item and destroys the object.
 * Leaving a collider on layer kabe also destroys it, the only exit from the fly-off states 12 and
 * 22.
 */
using UnityEngine;

public class Tgaikotusc : MonoBehaviour {
	public GameObject T_gai_cube;
	public GameObject tama;
	public GameObject baku;
	public GameObject item;
	public int life;
	public AudioClip otoa;
	AudioSource audioSource;
	GameObject gamen;
	GameObject bloomjiki;
	int damea = 3;
	int dameb = 2;
	int keitai;
	int t;
	int ta;
	int tdame;
	int i;
	/// <summary>
	/// Random roll from 0 to 8, redrawn after each shot chance in state 21.
	/// </summary>
	int ran;
	float kaiten;
	float kasoku;
	float kasokuT;
	float neraiT;
	float rolly;
	float xxx;
	float yyy;


	void Start () {

		audioSource = gameObject.GetComponent<AudioSource>();
		gamen = GameObject.Find ("gamen");
		bloomjiki = GameObject.Find ("bloomjiki(Clone)");
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 apos = transform.position;
		switch (keitai)
		{
		case 0:

			GetComponent<Transform> ().localRotation = Quaternion.Euler (new Vector3 (0, -130, 0));
			// The right-hand route also pushes z back by 10 and aims 2 below the spawn height.
			if (apos.x > 8) {

				yyy = apos.y - 2;
				GetComponent<Transform>().localPosition -= new Vector3(0,0,10);

				keitai = 10;
			} else {
				xxx = apos.x;
				keitai = 20;
			}

			break;

		case 10:
			t++;

			// Eases 1/30 of the way to x 5 and 1/25 toward yyy and z 0 each frame; after 80 frames
			// the point reached becomes the circle's start.
			GetComponent<Transform>().localPosition += new Vector3 ((5-apos.x)/30, (yyy - apos.y) / 25, (0 - apos.z) / 25);

			if (t > 80) {
				GetComponent<Transform>().localPosition = new Vector3 (apos.x, apos.y, 0);

				xxx = apos.x;
				yyy = apos.y;
				keitai = 11;
			}

			break;

		case 11:

			float r0 = 1;
			float r1 = 1;
			kaiten -= 2.5f;
			// Radius-1 circle, 2.5 degrees clockwise a frame, starting on the recorded point;
			// passing -810, two and a quarter turns, takes 325 frames.
			float x0 = r0 * Mathf.Cos (Mathf.Deg2Rad * kaiten) + xxx - 1;
			float y0 = r1 * Mathf.Sin (Mathf.Deg2Rad * kaiten) + yyy;

			GetComponent<Transform> ().localPosition = new Vector3 (x0, y0, 0);
			if (kaiten < -810) {
				keitai = 12;
			}

			ta += 1;
			// Every 61 frames, three bullets share one aimed angle with speeds 0.1, 0.15 and 0.2,
			// so they string out along the line.
			if (ta > 60) {
				Vector2 gaipos = transform.position;
				Vector2 bloompos = bloomjiki.transform.position;
				neraiT = Mathf.Atan2 (bloompos.y - gaipos.y, bloompos.x - gaipos.x) * Mathf.Rad2Deg;
				for (i = 1; i <= 3; i = i + 1) {
					/* 弾の生成。 */
					GameObject tama = (GameObject)Instantiate (this.tama, transform.position, Quaternion.Euler (new Vector3 (0, 0, neraiT)));
					tama.GetComponent<tamaasc> ().speed = 0.1f + kasokuT;
					tama.GetComponent<tamaasc> ().kaku = neraiT;
					kasokuT += 0.05f;
					ta = 0;
				}
				kasokuT = 0;
			}

			break;

		case 12:
			kasoku += 0.002f;
			GetComponent<Transform> ().localPosition += new Vector3 (kasoku * -1, kasoku/2, 0);
			break;
		case 20:
			GetComponent<Transform> ().localPosition += new Vector3 (0, -0.15f, 0);
			if (apos.y <= 0) {
				rolly = -130;
				ran = Random.Range (0, 9);
				keitai = 21;
			}
				
			break;
		case 21:
			// Orbits the origin at radius xxx, 1 degree a frame, from near where the drop ended;
			// yyy, 0 on this route, counts frames, so after 540, one and a half turns, state 22
			// begins.
			float r2 = xxx;
			float r3 = xxx;
			kaiten -= 1;
			yyy-=1;
			float x1 = r2 * Mathf.Cos (Mathf.Deg2Rad * kaiten) ;
			float y1 = r3 * Mathf.Sin (Mathf.Deg2Rad * kaiten) ;
			if (kaiten <= -360) {
				kaiten = 0;
			}
			GetComponent<Transform> ().localPosition = new Vector3 (x1, y1, 0);

			//左右の中央を向かせる。

			if (kaiten < -90 && kaiten > -270) {
                // The yaw targets, -240 and -120, lie past the stop points -230 and -130, so the
                // easing reaches them instead of slowing forever.
                if (rolly > -230) {
					rolly += (-240 - rolly) / 20;
				}
			}
			else {
                if (rolly < -130) {
					rolly += (-120 - rolly) / 20;
				}
			}

			GetComponent<Transform> ().localRotation = Quaternion.Euler (new Vector3 (0, rolly, 0));


			if (yyy <= -540) {
				keitai = 22;
			}

			ta += 1;
			// The wait is 61 to 77 frames by ran, and a shot fires only when ran is 0 to 4, five
			// of the nine values.
			if (ta > (60 + ran*2)) {
				if (ran <= 4) {


					Vector2 gaipos = transform.position;

					Vector2 bloompos = bloomjiki.transform.position;

					neraiT = Mathf.Atan2 (bloompos.y - gaipos.y, bloompos.x - gaipos.x) * Mathf.Rad2Deg;

			

					//tのほうの弾
					GameObject tama = (GameObject)Instantiate (this.tama, transform.position, Quaternion.Euler (new Vector3 (0, 0, neraiT)));
					tama.GetComponent<tamaasc> ().speed = 0.1f;
					//tmに狙い角度渡し
					tama.GetComponent<tamaasc> ().kaku = neraiT;

				}		
				ran = Random.Range (0, 9);
				ta = 0;
			}

			break;

		case 22:
			GetComponent<Transform> ().localPosition += new Vector3 (0, 0.1f, 0);
			break;

		case 99:
			GetComponent<SphereCollider> ().enabled = false;
			T_gai_cube.GetComponent<SkinnedMeshRenderer>().material.color = new Color (0.01f, 0.01f, 0.01f, 1);
			gamen.GetComponent<canvassc> ().score += 800;
			keitai = 100;
			break;
		
		case 100:
			t++;
			if (t == 2) {
				Instantiate (baku, transform.position + new Vector3 (1, 0.5f, 0), Quaternion.identity);

				Instantiate (item, transform.position, Quaternion.identity);
				Destroy (gameObject);
			}
			break;


		}

		// Runs after the state, so defeat interrupts either route; t is cleared, so state 100 acts
		// on its second frame.
		if (life <= 0 && keitai < 99) {
			t = 0; 
			keitai = 99;
		}

		if (tdame >= 1 && keitai < 100) {
			tdame++;
			if (tdame > 4) {
				audioSource.PlayOneShot (otoa);
				T_gai_cube.GetComponent<SkinnedMeshRenderer>().material.color = new Color (1, 1, 1, 1);
				tdame = 0;
			}
		}
	
	}


	void OnTriggerEnter(Collider syoa) {

		int layera = LayerMask.NameToLayer ("syotto_a");
		int layerb = LayerMask.NameToLayer ("syotto_b");

		// A syotto_a hit costs 3 life and a syotto_b hit 2; a life of 30, for example, takes ten
		// syotto_a hits.
		if (syoa.gameObject.layer == layera) {
			life -= damea;;
			T_gai_cube.GetComponent<SkinnedMeshRenderer>().material.color = new Color (1, 0.75f, 0.75f, 1);
			tdame = 1;
		}
		if (syoa.gameObject.layer == layerb) {
			life -= dameb;
			T_gai_cube.GetComponent<SkinnedMeshRenderer>().material.color = new Color (1, 0.75f, 0.75f, 1);
			tdame = 1;
		}

	}

	void OnTriggerExit(Collider col) {

		int layerkabe = LayerMask.NameToLayer ("kabe");
		if (col.gameObject.layer == layerkabe) {
			Destroy (gameObject); 
		}

	}
}
