/*
 * Drives a boss through a frame-counted state machine held in keitai. The states run an entrance,
 * then a first phase that loops an orbit, a dash and a return, then a second phase that loops an
 * approach, ice shots, a bullet ring and a laser orbit, and end in either an escape or a defeat
 * sequence. Update runs one state per frame and then applies shared checks: the defeat life line,
 * gamen's tekikesi flag, the animator's kuti bool and the hit-flash timer. OnTriggerEnter lowers
 * life, tints the model and starts the flash, and Update decides every state change. Counters such
 * as t, ta, te, kaiten, kakuT and rolly are reused across states, so each transition resets the
 * ones the next state counts from.
 */
using UnityEngine;

public class Tbosssc : MonoBehaviour {
	public GameObject T_boss_cube;
	public GameObject lazaI;
	public GameObject tamaa;
	public GameObject koori;
	public GameObject baku;
	public GameObject bakubosu;
	public GameObject item;
	public int life;
	public AudioClip otoa;
	public AudioClip otobaku;
	public AudioClip otokoori;
	public AudioClip otolaza;
	public AudioClip ototama;
	AudioSource audioSource;
	GameObject gamen;
	GameObject bloomjiki;
	GameObject kabe;
	GameObject siro;
	GameObject kamera;
	GameObject popset;
	/// <summary>
	/// Life lost per hit from a collider on layer syotto_a; dameb is the loss for syotto_b.
	/// </summary>
	int damea = 3;
	int dameb = 2;
	int keitai;
	/// <summary>
	/// Frame counter of the current state; ta times bullet bursts, te counts finished attack rounds
	/// and tdame counts frames of the hit flash.
	/// </summary>
	int t;
	int ta;
	int te;
	int tdame;
	int i;
	int ii;
	/// <summary>
	/// Orbit angle in degrees for states 10 and 30, raised 1.5 per frame; kakuT carries the firing
	/// angle between bursts.
	/// </summary>
	float kaiten;
	float kakuT;
	float kasoku;
	float kasokuT;
	float neraiT;
	float rolly;
	/// <summary>
	/// Position recorded just before an orbit starts; the orbit formulas subtract the x radius, so
	/// angle 0 lands on this point.
	/// </summary>
	float xxx;
	float yyy;
	/// <summary>
	/// Set between arming the laser particles and switching on the beam in state 30, so each step
	/// happens once per orbit.
	/// </summary>
	bool hassya;
	bool kuti;


	/// <summary>
	/// Looks up the scene objects by name once; Update uses these references directly, so the named
	/// objects must already exist when this runs.
	/// </summary>
	void Start () {
		audioSource = gameObject.GetComponent<AudioSource>();
		gamen = GameObject.Find ("gamen");
		bloomjiki = GameObject.Find ("bloomjiki(Clone)");
		kabe = GameObject.Find ("kabe");
		siro = GameObject.Find ("siro");
		kamera = GameObject.Find ("kamera");
		popset = GameObject.Find ("popset(Clone)");

	}


	// Update is called once per frame
	void Update () {
		Vector3 vpos = transform.position;

		switch (keitai)
		{
		case 0:

			// Starts the entrance low and left at z 25, at scale 0.7 and darkened.
			GetComponent<Transform>().localPosition = new Vector3 (-20, -20, 25);
			GetComponent<Transform>().localRotation = Quaternion.Euler (new Vector3 (0, -170, 0));
			GetComponent<Transform>().localScale = new Vector3 (0.7f, 0.7f, 0.7f);

			T_boss_cube.GetComponent<SkinnedMeshRenderer>().material.color = new Color (0.2f, 0.2f, 0.2f, 1);

			keitai = 1;

			break;
		case 1:

			// Holds popset's speed at zero during the entrance; states 80 and 100 set it back to
			// 0.01 when the boss leaves.
			popset.GetComponent<popsetsc> ().speed = 0;
			// Moves right 0.2 per frame while easing y toward 7 by 1/55 of the gap; from y -20 the
			// first step is 27/55, about 0.49.
			GetComponent<Transform>().localPosition += new Vector3 (0.2f, (7 - vpos.y) / 55, 0);
			if (vpos.x > 30 && popset.GetComponent<popsetsc> ().speed == 0) {
				GetComponent<Transform>().localPosition = new Vector3 (25, 0, 0);
				GetComponent<Transform> ().localRotation = Quaternion.Euler (new Vector3 (0, -130, 0));
				GetComponent<Transform>().localScale = new Vector3 (1.5f, 1.5f, 1.5f);

				T_boss_cube.GetComponent<SkinnedMeshRenderer> ().material.color = new Color (1, 1, 1, 1);

				keitai = 5;
			}

			break;
		case 5:

			GetComponent<Transform>().localPosition += new Vector3 (-0.2f, 0, 0);
			// The check reads the position from the start of the frame, and the snap to x 5
			// removes any overshoot before the collider is switched on for the fight.
			if (vpos.x <= 5) {

				GetComponent<SphereCollider> ().enabled = true;
				GetComponent<Transform>().localPosition = new Vector3 (5, 0, 0);

				// xxx and yyy take vpos, the frame-start position, not the snapped one.
				xxx = vpos.x;
				yyy = vpos.y;

				keitai = 10;
			}
			break;
		case 10:

			kaiten = kaiten + 1.5f;
	
			float r0 = 1.0f;
			// With a 1.5 step, reaching 720 takes 480 frames, two full turns on an ellipse with x
			// radius 1 and y radius 1.5.
			float x0 = r0 * Mathf.Cos (Mathf.Deg2Rad * kaiten) + xxx -1;
			float y0 = 1.5f * Mathf.Sin (Mathf.Deg2Rad * kaiten) + yyy;

			GetComponent<Transform> ().localPosition = new Vector3 (x0, y0, 0);
			if (kaiten >= 720) {

				kaiten = 0;
				t = 0;
				ta = 0;


				keitai = 15;
			}
	
			ta = ta + 1;
			// A burst fires every 9 frames: four bullets 90 degrees apart whose kakuT steps add up
			// to 360, then kakuT gains 10, so each burst is turned 10 degrees from the one before.
			if (ta > 8) {
				for (i = 1; i <= 4; i = i + 1) {
					/* 弾の生成。 */
					GameObject tama = (GameObject)Instantiate (tamaa, transform.position, Quaternion.Euler (new Vector3 (0, 0, kakuT)));
					tama.GetComponent<tamaasc> ().speed = 0.06f;
					tama.GetComponent<tamaasc> ().kk = 0.003f;
					tama.GetComponent<tamaasc> ().kaku = kakuT;
					kakuT += 90;
					ta = 0;
				}
				kakuT += 10;
			}

			// Dropping below 8600 life in state 10, 15 or 16 ends phase one early through state
			// 17.
			if (life < (8600)) {
				keitai = 17;
			}

			break;

		case 15:

			// From frame 31 kasoku falls 0.01 per frame, so the x step 0.3 + kasoku goes 0.29,
			// 0.28 and so on: the boss slows, stops at frame 60, then speeds up leftward until it
			// passes x -7.
			t++;
			if (t == 50) {
				kuti = true;				
			}
			if (t > 30) {
				kasoku -= 0.01f;
				GetComponent<Transform> ().localPosition += new Vector3 (0.3f + kasoku, 0, 0);
			}
			if (vpos.x < -7) {
				kasoku = 0;
				t = 0;
				kuti = false;
				audioSource.PlayOneShot (otobaku);
				kamera.GetComponent<kamera> ().patan = 1;
				// kakuT 90 makes state 16 fire at 90 and 270 degrees.
				kakuT = 90;
				kasokuT = 0;
				keitai = 16;
			}

			if (life < (8600)) {
				keitai = 17;
			}

			break;
		case 16:

			t++;
			if (t > 20) {
				GetComponent<Transform> ().localPosition += new Vector3 (0.1f, 0, 0);
			}
			if (vpos.x > 5) {
		
				GetComponent<Transform> ().localPosition = new Vector3 (5, 0, 0);	
				t = 0;
				// te counts returns to x 5; the first three send the boss back to the orbit in
				// state 10, and the fourth ends phase one through state 18.
				te = te + 1;

				xxx = vpos.x;
				yyy = vpos.y;
				if (te > 3) {
					t = 0;
					ta = 0;
					keitai = 18;
				} else {

					t = 0;
					ta = 0;
					keitai = 10;
				}
			} 
	
			ta = ta + 1;

			// ta runs up to 41 and then resets, so a volley fires once per 41 frames: three
			// bullets at kakuT with speeds 0.08, 0.083 and 0.086, then three more 180 degrees
			// round.
			if (ta == 10) {
				audioSource.PlayOneShot (ototama);
				for (i = 1; i <= 2; i = i + 1) {
					for (ii = 1; ii <= 3; ii = ii + 1) {
						/* 弾の生成。 */
						GameObject tama = (GameObject)Instantiate (tamaa, transform.position, Quaternion.Euler (new Vector3 (0, 0, kakuT)));
						tama.GetComponent<tamaasc> ().speed = 0.08f + kasokuT;
						tama.GetComponent<tamaasc> ().kaku = kakuT;
						kasokuT += 0.003f;
					}
					kasokuT = 0;
					kakuT = kakuT + 180;
				}
				kakuT = 90;
			}

			if (ta > 40) {
				ta = 0;
			}

			if (life < (8600)) {
				keitai = 17;
			}

			break;
		case 17:
			// Phase one ends on damage: 3000 score and an explosion, then life is set to exactly
			// 8600, so phase two always starts 1400 above the 7200 defeat line; tdame 0 keeps the
			// hit flash from overwriting the bright color.
			GetComponent<SphereCollider> ().enabled = false;
			T_boss_cube.GetComponent<SkinnedMeshRenderer>().material.color = new Color (3, 3, 3, 1);
			gamen.GetComponent<canvassc> ().score += 3000;
			Instantiate (baku, transform.position, Quaternion.identity);


			life = 8600;
			tdame = 0;
			kuti = false;
			t = 0;
			te = 0;
			// -130 is the yaw set in state 1, the start of the turn in state 19.
			rolly = -130;

			keitai = 19;
			break;

		case 18:

			// Same reset as state 17 when phase one ends on the round count, without score or
			// explosion; if life is still above 8600, this lowers it.
			GetComponent<SphereCollider> ().enabled = false;
			T_boss_cube.GetComponent<SkinnedMeshRenderer>().material.color = new Color (3, 3, 3, 1);


			life = 8600;
			tdame = 0;
			kuti = false;
			t = 0;
			te = 0;
			rolly = -130;

			keitai = 19;
			break;
			
		case 29:
			t++;
			if (t > 25) {
				// Eases yaw toward -490 by 1/20 of the gap per frame, a 400-degree turn to the
				// same heading as -130; the snap at frame 111 closes what is left.
				rolly += (-490 - rolly) / 20;
				GetComponent<Transform> ().localRotation = Quaternion.Euler (new Vector3 (0, rolly, 0));
			}
			if (t == 20) {
				// At frame 20 a ring of 36 slow bullets 10 degrees apart; the 36 steps add 360, so
				// kakuT ends where it began.
				for (i = 1; i <= 36; i = i + 1) {
					/* 弾の生成。 */
					GameObject tama = (GameObject)Instantiate (tamaa, transform.position, Quaternion.Euler (new Vector3 (0, 0, kakuT)));
					tama.GetComponent<tamaasc> ().speed = 0.001f;
					tama.GetComponent<tamaasc> ().kk = 0.005f;
					tama.GetComponent<tamaasc> ().kaku = kakuT;
					kakuT += 10;
					ta = 0;
				}
			}

			if (t > 45) {
				GetComponent<Transform>().localPosition += new Vector3 ((5 - vpos.x) / 15, (0 - vpos.y) / 10, 0);
			}

			if (t > 110) {
				t = 0;
				ta = 0;
				kasoku = 0;
				GetComponent<Transform>().localPosition = new Vector3 (5, 0, 0);
				GetComponent<Transform> ().localRotation = Quaternion.Euler (new Vector3 (0, -130, 0));
				kaiten = 0;
				// The frame-start position, taken before the snap, becomes the laser orbit's start
				// point.
				xxx = vpos.x;
				yyy = vpos.y;
				keitai = 30;
			}
			break;
		case 20:
			// Ice attack for 210 frames: ta resets after 45, so a koori spawns 2 units left of the
			// boss every 46 frames, first at ta 4, while y trails bloomjiki by 1/90 of the gap.
			t++;
			ta = ta + 1;
			if (ta == 4) {
				audioSource.PlayOneShot (otokoori);
				Instantiate (koori, transform.position + new Vector3 (-2, -0.5f, 0), Quaternion.identity);
			}
			if (ta > 45) {
				ta = 0;
			}

			Vector2 bloompos0 = bloomjiki.transform.position;

			GetComponent<Transform>().localPosition += new Vector3 (0, (bloompos0.y - vpos.y) / 90, 0);



			if (t > 210) {
				t = 0;
				ta = 0;
				kuti = false;
				T_boss_cube.GetComponent<SkinnedMeshRenderer>().material.color = new Color (1, 1, 1, 1);

				rolly = -90;
				keitai = 29;
			}

			break;

		case 19:

			// Approach: after 25 frames yaw eases toward -90 by 1/30 of the gap, after 45 the boss
			// eases toward (6, 0), kuti turns on at 70, and at frame 111 it snaps into place with
			// its collider on and siro's patan set to 11.
			t++;

			if (t > 25) {
				rolly += (-90 - rolly) / 30;
				GetComponent<Transform> ().localRotation = Quaternion.Euler (new Vector3 (0, rolly, 0));
			}

			if (t > 45) {
				GetComponent<Transform>().localPosition += new Vector3 ((6 - vpos.x) / 15, (0 - vpos.y) / 15, 0);
			}

			if (t == 70) {
				kuti = true;
			}

			if (t > 110) {
				t = 0;
				ta = 0;
				kasoku = 0;
				GetComponent<Transform>().localPosition = new Vector3 (6, 0, 0);
				GetComponent<Transform> ().localRotation = Quaternion.Euler (new Vector3 (0, -90, 0));
				GetComponent<SphereCollider> ().enabled = true;
				siro.GetComponent<sirosc> ().patan = 11;
				keitai = 20;
			}

			break;

		case 30:
	
			float r = 0.5f;
			kaiten += 1.5f;
			// An ellipse with x radius 0.5 and y radius 2 that starts on the recorded point: at
			// kaiten 0, x is 0.5 + xxx - 0.5 = xxx.
			float x = r * Mathf.Cos (Mathf.Deg2Rad * kaiten) + xxx -0.5f;
			float y = 2 * Mathf.Sin (Mathf.Deg2Rad * kaiten) + yyy;

			GetComponent<Transform> ().localPosition = new Vector3 (x, y, 0);
			if (kaiten >= 720) {
				lazaI.GetComponent<ParticleSystem> ().enableEmission = false;
				lazaI.GetComponent<CapsuleCollider> ().enabled = false;
				lazaI.GetComponent<MeshRenderer> ().enabled = false;

				kaiten = 0;
				keitai = 40;
			}
	
			//レーザー出現後の回転中に弾を出す
			if (kaiten > 40 && kaiten < 450) {
				// While kaiten is between 40 and 450, an aimed shot fires every 11 frames; the
				// angle runs from a point 2 left of the boss, where the bullet also spawns, to
				// bloomjiki.
				ta = ta + 1;
				if (ta > 10) {
					Vector2 bloompos = bloomjiki.transform.position;
					neraiT = Mathf.Atan2 (bloompos.y - vpos.y, bloompos.x - (vpos.x - 2)) * Mathf.Rad2Deg;
					//tのほうの弾
					GameObject tama = (GameObject)Instantiate (tamaa, transform.position + new Vector3 (-2, 0, 0), Quaternion.Euler (new Vector3 (0, 0, neraiT)));
					tama.GetComponent<tamaasc> ().kaku = neraiT;
					tama.GetComponent<tamaasc> ().speed = 0.3f;
					ta = 0;
				}
			}
			//レーザーを出すための処理
			if (kaiten > 340 && kaiten < 350 && !hassya) {
				// kaiten moves in 1.5 steps, so this window is first met at 340.5; hassya blocks
				// repeats until collider and mesh turn on at 361.5, 14 frames of particles before
				// the beam can hit.
				hassya = true;
				lazaI.GetComponent<ParticleSystem> ().enableEmission = true;
			}
			//レーザー照射関連の処理
			if (kaiten > 360 && hassya) {
				hassya = false;
				audioSource.PlayOneShot (otolaza);
				siro.GetComponent<sirosc> ().patan = 11;
				lazaI.GetComponent<CapsuleCollider> ().enabled = true;
				lazaI.GetComponent<MeshRenderer> ().enabled = true;
			}

			break;

		case 40:

			// Ends one round of phase two; te was cleared in state 17 or 18, so rounds one and two
			// return to state 19 and the third sends the boss off in state 80.
			T_boss_cube.GetComponent<SkinnedMeshRenderer>().material.color = new Color (3, 3, 3, 1);

			tdame = 0;

			t = 0; 
			ta = 0;
			rolly = -130;
			te = te + 1;
			if (te < 3) {
				keitai = 19;
			} else {

				t = 0; 
				GetComponent<SphereCollider> ().enabled = false;
				T_boss_cube.GetComponent<SkinnedMeshRenderer>().material.color = new Color (0.01f, 0.01f, 0.01f, 1);
				keitai = 80;
			}


			break;

		case 80:


			// After 40 frames the boss drifts left, up and away in z; past x -25 it restarts
			// popset and removes itself without score or item.
			t++;

			if (t > 40) {
				GetComponent<Transform>().localPosition += new Vector3 (-0.2f, 0.1f, 0.1f);
				if (vpos.x < -25) {
					popset.GetComponent<popsetsc> ().speed = 0.01f;
					Destroy (gameObject); 
				}
			}

			break;

		case 99:
			// Defeat: laser and collider off, kabe shifted 30 in x until state 100 puts it back at
			// the origin, and 12000 score added once.
			lazaI.GetComponent<ParticleSystem> ().enableEmission = false;
			lazaI.GetComponent<CapsuleCollider> ().enabled = false;
			lazaI.GetComponent<MeshRenderer> ().enabled = false;
			GetComponent<SphereCollider> ().enabled = false;
			T_boss_cube.GetComponent<SkinnedMeshRenderer>().material.color = new Color (0.01f, 0.01f, 0.01f, 1);

			kabe.GetComponent<Transform>().localPosition += new Vector3(30,0,0);
			gamen.GetComponent<canvassc> ().score += 12000;

			rolly =-130;

			keitai = 100;

			break;

		case 100:

			// Until frame 121 the boss spins 4 degrees and shrinks 0.01 per axis each frame, 1.21
			// in all, with a bakubosu at frame 5 and baku at 10, 25 and 40, then drops the item.
			popset.GetComponent<popsetsc> ().speed = 0.01f;

			rolly += 4;

			GetComponent<Transform> ().localRotation = Quaternion.Euler (new Vector3 (0, rolly, 0));
			GetComponent<Transform>().localScale -= new Vector3(0.01f,0.01f,0.01f);

			t++;
			if (t == 5) {
				Instantiate (bakubosu, transform.position + new Vector3 (0, 0, 0), Quaternion.identity);
			}
			if (t == 10) {
				Instantiate (baku, transform.position + new Vector3 (1, 0.5f, 0), Quaternion.identity);
			}
			if (t == 25) {
				Instantiate (baku, transform.position + new Vector3 (-1, -1.5f, 0), Quaternion.identity);
			}
			if (t == 40) {
				Instantiate (baku, transform.position + new Vector3 (0, 0, 0), Quaternion.identity);
			}

			if (t > 120) {
				kabe.GetComponent<Transform>().localPosition = new Vector3(0,0,0);

				Instantiate (item, transform.position, Quaternion.identity);
				Destroy (gameObject);
			}


			break;


		}

		// Checked after the state has run, for any state below 99, so defeat can cut in
		// mid-attack; t is cleared for state 100's timing.
		if (life <= (7200) && keitai < 99) {
			t = 0; 
			keitai = 99;
		}
					

		if (gamen.GetComponent<canvassc>().tekikesi == true) {
			Destroy (gameObject);
		}

//アニメ

		Animator ani = GetComponent<Animator> ();
		ani.SetBool("kuti", kuti);

//アニメここまで

		if (tdame >= 1 && keitai < 100) {
			tdame++;
			if (tdame > 4) {
				audioSource.PlayOneShot (otoa);
				T_boss_cube.GetComponent<SkinnedMeshRenderer>().material.color = new Color (1, 1, 1, 1);
				tdame = 0;
			}
		}
	}

	void OnTriggerEnter(Collider syoa) {

		// Phase two's 1400 life takes 467 syotto_a hits or 700 syotto_b hits.
		int layera = LayerMask.NameToLayer ("syotto_a");
		int layerb = LayerMask.NameToLayer ("syotto_b");

		if (syoa.gameObject.layer == layera) {
			life -= damea;;
			T_boss_cube.GetComponent<SkinnedMeshRenderer>().material.color = new Color (1, 0.75f, 0.75f, 1);
			tdame = 1;
		}
		if (syoa.gameObject.layer == layerb) {
			life -= dameb;
			T_boss_cube.GetComponent<SkinnedMeshRenderer>().material.color = new Color (1, 0.75f, 0.75f, 1);
			tdame = 1;
		}


	}
}
