/*
 * Runs a boss enemy as a per-frame state machine in Update, keyed on keitai, with patan as a
 * sub-state in some phases. It moves the boss, fires bullets and spawns helper objects from
 * prefabs, and drives other scene objects found by name in Start. OnTriggerEnter takes life away
 * when shots on two layers hit the boss, and Update turns the lost life into phase changes, ending
 * in a death phase that destroys the object. The counters t, ta and te and the angle fields are
 * shared by many phases, so a phase that hands over usually zeroes or re-seeds the ones its
 * successor reads.
 */
using UnityEngine;

public class teki_gomorisc : MonoBehaviour {
	public GameObject gomori;
	public GameObject gomoripar;
	public GameObject Tken;
	public GameObject tamaa;
	public GameObject tamab;
	public GameObject tamax;
	public GameObject tamamage;
	public GameObject lazaD;
	public GameObject lazaO;
	public GameObject bakudan;
	public GameObject honoox;
	public GameObject kurage;
	public GameObject kurageko;
	public GameObject gop;
	public GameObject bakubosu;
	public GameObject bakupaa;
	public AudioClip otoa;
	public AudioClip otohi;
	public AudioClip otolaza;
	public AudioClip otopi;
	public AudioClip ototama;
	public AudioClip ototame;
	/// <summary>
	/// Main phase number. Both switches in Update read it, and it is sent to the Animator as "kei"
	/// at the end of every frame.
	/// </summary>
	public int keitai;
	/// <summary>
	/// Sub-state: it picks the step inside phase 20 and chooses between the two attack patterns, 0
	/// and 1, in phases 34 and 35.
	/// </summary>
	public int patan;
	public int t;
	/// <summary>
	/// Reused with three meanings: a frame counter in phase 10 (1000 frames forces an exit), the
	/// loop count of the phase-20 sequence (0 to 2), and the number of charge attacks done in
	/// phases 50 to 52.
	/// </summary>
	public int te;
	/// <summary>
	/// This class only sets it to zero; phases 11 and 41 read it to choose stronger attacks.
	/// </summary>
	public int kazu;
	AudioSource audioSource;
	GameObject gamen;
	GameObject bloomjiki;
	GameObject kabe;
	GameObject siro;
	GameObject kamera;
	GameObject popset;
	GameObject biru_zentai;
	/// <summary>
	/// Life lost for each hit from the "syotto_a" layer; dameb is the same for "syotto_b".
	/// </summary>
	int damea = 3;
	int dameb = 2;
	/// <summary>
	/// Starts at 10000: below 9300 ends phases 10 and 11, and at or below 8300 starts the death
	/// phase 99.
	/// </summary>
	int life = 10000;
	/// <summary>
	/// Sign that flips after each use, so kurageko spawns alternate between y = +9.5 and y = -9.5
	/// and honoox angles alternate sides.
	/// </summary>
	int hi = 1;
	int i;
	int ii;
	int ta;
	int tdame;
	int ran;
	float kaiten;
	float kakuT;
	float kakuTT;
	float kasoku;
	/// <summary>
	/// Reused: the kk value handed to tamamage in phase 20, a speed step in phase 41, and a
	/// rotating angle offset in phase 60.
	/// </summary>
	float kasokuT;
	float neraiT;
	float rollx;
	float rolly;
	/// <summary>
	/// With yyy, the centre of the ellipse flown in phases 10, 35 and 41, saved from the position
	/// just before those phases start.
	/// </summary>
	float xxx;
	float yyy;

	
	/// <summary>
	/// GameObject.Find returns null when no object has that name, and Update uses these references
	/// without checks, so each object, the player clone included, must exist when Start runs.
	/// </summary>
	void Start () {		
		audioSource = this.gameObject.GetComponent<AudioSource>();
		//bloomjiki(Clone)はプレイヤーの名前
		bloomjiki = GameObject.Find("bloomjiki(Clone)");		
		gamen = GameObject.Find("gamen");
		kabe = GameObject.Find("kabe");
		siro = GameObject.Find("siro");
		kamera = GameObject.Find("kamera");
		//popset(Clone)はパーリンノイズの名前
		popset = GameObject.Find("popset(Clone)");
		biru_zentai = GameObject.Find("biru_zentai");

	}

	void Update () {	
		Vector3 pos = transform.position;
		// The phase is saved before the first switch and the second switch branches on that saved
		// value. A phase that the first switch changes this frame therefore does not also run a
		// second-switch case until the next frame.
		int keitaimae = keitai;
		switch (keitai){
			//ドカーン
			case 0:
				// Entry: for five frames the background speed is held at 0, then the boss mesh and
				// particles are shown at (-30, 4, 20).
				t ++;
				popset.GetComponent<popsetsc>().speed = 0f;//変更できる値
				gamen.GetComponent<canvassc>().kon = true;
				if (t > 5 && popset.GetComponent<popsetsc>().speed == 0){
					t = 0;//変更できる値
					gomori.GetComponent<SkinnedMeshRenderer>().enabled= true;
					gomoripar.GetComponent<ParticleSystem>().enableEmission = true;
					GetComponent<Transform>().localPosition = new Vector3(-30, 4, 20);
					keitai = 1;//変更できる値
				}
				break;
			//右の光に乗る
			case 1:
				// Yawed 180 degrees, a local Translate of -0.5 on x moves the boss toward world +x
				// until it passes x = 30.
				GetComponent<Transform>().localRotation = Quaternion.Euler(new Vector3(0, 180, 0));
				transform.Translate(-0.5f, 0, 0);
				if (pos.x > 30){
					GetComponent<Transform>().localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
					GetComponent<Transform>().localPosition = new Vector3(14f, 0f, 0f);
					keitai = 2;//変更できる値
					// Two Tken objects are spawned 3 units above and 3 below the boss, with ban
					// set to 1 and -1.
					GameObject tkenob = (GameObject)GameObject.Instantiate(Tken, transform.position + new Vector3(0f, 3f, -3), transform.rotation);
					tkenob.GetComponent<Tken>().ban = 1;
					GameObject tkenobb = (GameObject)GameObject.Instantiate(Tken, transform.position + new Vector3(0f, -3f, -3), transform.rotation);
					tkenobb.GetComponent<Tken>().ban = -1;
				}
				break;
			//ゆっくりとのぼる
			case 2:
				// Moves 1/30 of the remaining gap to x = 6 each frame. From 14 the first step is
				// 8/30, about 0.27. The stop test uses 6.4 because the gap never reaches zero.
				transform.Translate((6-pos.x)/30, 0f, 0f);
				if (pos.x < 6.4f){
					t = 0;
					keitai = 3;//変更できる値
				}
				break;
			//たたずむ
			case 3:
				t ++;
				if (t > 20){
					t = 0;
					gomoripar.GetComponent<ParticleSystem>().enableEmission = false;
					GetComponent<BoxCollider>().enabled = true;
					// The collider is switched on here, and the current position becomes the
					// ellipse centre for phase 10. kakuT = -40 sets up the first fan of phase 10.
					xxx = pos.x;
					yyy = pos.y;
					kakuT = -40f;
					keitai = 10;//変更できる値
				}
				break;

			//ためて小物をだす
			case 50:	//50番台
				// Charge attack: after 50 frames a lazaD is parented to the boss, so it moves with
				// it through phase 51.
				t ++;
				if (t > 50){
					t = 0;
					GameObject lazaDob = (GameObject)GameObject.Instantiate(lazaD, transform.position + new Vector3(-1, 0, 0), Quaternion.identity);
					lazaDob.transform.parent = transform;
					keitai = 51;//変更できる値
				}
				break;
			case 51://三角小物が砲台(甲冑ごと)にくっつく
				t ++;
				// At frame 30 the charge fires once, setting the patan of siro and kamera. The
				// boss is then pushed toward x = 8.7 while x is below 8.5.
				if (t == 30){
					audioSource.PlayOneShot(otolaza);
					siro.GetComponent<sirosc>().patan = 11;
					kamera.GetComponent<kamera>().patan = 1;
				}
				if (t > 30 && pos.x < 8.5f){
					this.GetComponent<Transform>().localPosition += new Vector3((8.7f - pos.x)/20, 0, 0);
				}
				// From frame 150 the boss follows the player's height at 1/110 of the gap per
				// frame, and at frame 250 it resets its tint and leaves.
				if (t > 150){
					Vector2 bloompos = bloomjiki.transform.position;
					this.GetComponent<Transform>().localPosition += new Vector3(0, (bloompos.y - pos.y)/110, 0);
				}
				if (t > 250){
					t = 0;
					gomoripar.GetComponent<ParticleSystem>().enableEmission = false;
					gomori.GetComponent<SkinnedMeshRenderer>().material.color = new Color(1, 1, 1, 1);
					keitai = 52;//変更できる値
				}
				break;
			case 52://小物が元の位置へ戻る
				t ++;
				// Eases back toward (6, 0) at 1/20 of the gap for 50 frames, then snaps there
				// exactly.
				this.GetComponent<Transform>().localPosition += new Vector3((6-pos.x)/20, (0-pos.y)/20, 0);
				if (t > 50){
					t = 0;
					ta = 0;
					GetComponent<Transform>().localPosition = new Vector3(6f, 0f, 0f);
					kasokuT = 0f;
					patan = 0;
					// te counts finished charges. Fewer than three loop back through phase 34 with
					// patan 0, and the third switches to the endless spread phase 60 with a black
					// tint.
					te ++;
					if (te >= 3){
						gomori.GetComponent<SkinnedMeshRenderer>().material.color = new Color(0, 0, 0, 1);
						kasokuT = 0;
						kakuT = 0;
						keitai = 60;//変更できる値
					}else{
						keitai = 34;//変更できる値
					}
				}
				
				break;
				
			

			//死ぬ
			case 99:
				// One-time death setup: the collider is turned off, kabe is shifted 30 units on x
				// and 20000 points are added.
				GetComponent<BoxCollider>().enabled = false;
				gomori.GetComponent<SkinnedMeshRenderer>().material.color = new Color(3, 3, 3, 1);
				kabe.GetComponent<Transform>().localPosition += new Vector3(30, 0, 0);
				gamen.GetComponent<canvassc>().score += 20000;
				keitai = 100;//変更できる値
				break;
			// t was zeroed when phase 99 was chosen, so the explosions appear at frames 5, 10, 25
			// and 40, and the mesh is hidden at frame 15.
			case 100:
				popset.GetComponent<popsetsc>().speed = 0.01f;
				transform.Translate(0.02f, 0.02f, 0.05f);
				t ++;
				if (t == 5){
					Instantiate(bakubosu, transform.position + new Vector3(0f, 0f, 0f), Quaternion.identity);
				}
				if (t == 10){
					Instantiate(bakupaa, transform.position + new Vector3(1, 0.5f, 0f), Quaternion.identity);
				}
				if (t == 25){
					Instantiate(bakupaa, transform.position + new Vector3(-1, -1.5f, 0f), Quaternion.identity);
				}
				if (t == 40){
					Instantiate(bakupaa, transform.position + new Vector3(0, 0f, 0f), Quaternion.identity);
				}
				if (t == 15){
					gomori.GetComponent<SkinnedMeshRenderer>().enabled = false;				
				}
				// After 120 frames kabe goes back to the origin, dankai is set to 40 and the boss
				// destroys itself.
				if(t > 120){
					kabe.GetComponent<Transform>().localPosition = new Vector3(0, 0, 0);
					gamen.GetComponent<canvassc>().dankai = 40;
					Destroy(this.gameObject);
				}
				break;
				
		}
		switch(keitaimae){
			case 20:
				switch (patan){
					//しばらくたたずむ
					case 0:
						// Waits 25 frames before the cannon step.
						t ++; 
						if (t > 25){
							t = 0;
							patan = 1;
						}
						break;
					
					//大砲を撃つ（ゆっくり）
					case 1:
						// Fires for 200 frames. On the first loop (te 0), two opposite shots every
						// 10 frames turn by 33 degrees each time, which makes a spiral. On later
						// loops a single aimed shot is fired every 30 frames.
						t ++; 
						if (t > 200) {
							t = 0;
							patan = 2;
						}
						if (te == 0){
							if (t % 10 == 0){
								audioSource.PlayOneShot(otopi);
								GameObject tamab1 = (GameObject)GameObject.Instantiate(tamab, transform.position + new Vector3(0f, -3.5f, 0f), Quaternion.Euler(new Vector3(0, 0, 180 + kakuT)));
								tamab1.GetComponent<tamaasc>().speed = 0.15f;
								tamab1.GetComponent<tamaasc>().kk = 0.007f;
								tamab1.GetComponent<tamaasc>().kaku = 180 + kakuT;
								GameObject tamab2 = (GameObject)GameObject.Instantiate(tamab, transform.position + new Vector3(0f, -3.5f, 0f), Quaternion.Euler(new Vector3(0, 0, kakuT)));
								tamab2.GetComponent<tamaasc>().speed = 0.15f;
								tamab2.GetComponent<tamaasc>().kk = 0.007f;
								tamab2.GetComponent<tamaasc>().kaku = kakuT;
								
								kakuT += 33;
							}
						}else{
							if (t % 30 == 0){
								audioSource.PlayOneShot(otopi);
								Vector2 tpos = transform.position;
								Vector2 bloompos = bloomjiki.transform.position;
								// The aim is taken from the muzzle 3.5 units below the boss centre
								// to the player, as an angle in degrees.
								neraiT = Mathf.Atan2(bloompos.y - (tpos.y-3.5f), bloompos.x - tpos.x)*Mathf.Rad2Deg;
								GameObject tamab1 = (GameObject)GameObject.Instantiate(tamab, transform.position + new Vector3(0f, -3.5f, 0f), Quaternion.Euler(new Vector3(0, 0, neraiT)));
								tamab1.GetComponent<tamaasc>().speed = 0.24f;
								tamab1.GetComponent<tamaasc>().kaku = neraiT;
							}
						}
						break;

					//そのまま、ゆっくりとのぼる
					case 2:
						// Rises at 1/25 of the gap to y = 11.5 each frame. It stops at 10.5
						// because the gap shrinks but never closes.
						GetComponent<Transform>().localPosition += new Vector3(0, (11.5f - pos.y) / 25, 0);
						if (pos.y > 10.5f){
							kasokuT = 0.003f;
							patan = 3;
						}
						break;

					//玉出しながら、のぼる
					case 3:
						ta ++;
						// Every 21 frames a tamamage is dropped with kk = kasokuT. kasokuT steps
						// by 0.002 from 0.003; once a drop has used a value of at least 0.02, the
						// next drop goes back to 0.003.
						if (ta > 20){
							ta = 0;
							audioSource.PlayOneShot(ototama);
							((GameObject)Instantiate(tamamage, transform.position + new Vector3(0f, -5, 0), Quaternion.Euler(new Vector3(0, 0, 180 )))).GetComponent<magetama>().kk = kasokuT;
							if (kasokuT >= 0.02f){
								kasokuT = 0.001f;
							}
							kasokuT += 0.002f;
						}
						t ++;
						if (t > 130){
							kasokuT = 0;
							t = 0;
							patan = 4;
						}
						break;

					//タメがいるので大砲を撃ちながら左に行く
					case 4: 	
						// ta runs from 0 to 40 and starts over, so each 41-frame cycle fires a
						// burst of four aimed shots at ta 5, 10, 15 and 20, with one sound.
						ta ++;
						if (ta > 40){
							ta = 0;
						}
						if (ta == 5){
							audioSource.PlayOneShot(ototama);
						}
						if (ta == 5 || ta == 10 || ta == 15  || ta == 20){
							Vector2 tpos = transform.position;
							Vector2 bloompos = bloomjiki.transform.position;
							neraiT = Mathf.Atan2(bloompos.y - (tpos.y-3.5f), bloompos.x - tpos.x)*Mathf.Rad2Deg;
							GameObject tamaa1 = (GameObject)GameObject.Instantiate(tamaa, transform.position + new Vector3(0f, -3.5f, 0), Quaternion.Euler(new Vector3(0, 0, neraiT)));	
							// The burst is faster (0.3 instead of 0.2) on the third loop of the
							// sequence.
							if (te < 2){
								tamaa1.GetComponent<tamaasc>().speed = 0.2f;
							}else{
								tamaa1.GetComponent<tamaasc>().speed = 0.3f;
							}
							tamaa1.GetComponent<tamaasc>().kaku = neraiT;
						}
						// Moves left 0.24 per frame until x < -6.5, then sets the building
						// object's patan to 20 and starts the transform step.
						GetComponent<Transform>().localPosition += new Vector3(-0.24f, 0f, 0f); //変更できる値
						if (pos.x < -6.5f){
							biru_zentai.GetComponent<biruzensc>().patan = 20; //変更できる値
							ta = 0;
							patan = 5;
						}
						break;

					//甲冑の形態変化
					case 5:
						// Sinks 0.15 per frame and fires straight shots every 16 frames on the
						// first loop or every 11 frames on later ones. Meanwhile the yaw eases
						// toward 720 degrees.
						ta ++;
						if (te == 0){ //変更できる値
							if (ta > 15){
								audioSource.PlayOneShot(otopi);
								GameObject tamab = (GameObject)GameObject.Instantiate(this.tamab, transform.position + new Vector3(0f, -3.5f, 0), Quaternion.Euler(new Vector3(0, 0, 0)));
								tamab.GetComponent<tamaasc>().speed = 0.4f;
								ta = 0;
							}
						}else{
							if (ta > 10){
								audioSource.PlayOneShot(otopi); 
								GameObject tamax1 = (GameObject)GameObject.Instantiate(tamab, transform.position + new Vector3(0f, -3.5f, 0), Quaternion.Euler(new Vector3(0, 0, 0)));
								tamax1.GetComponent<tamaasc>().speed = 0.4f;
								ta = 0;
							}
						}

						GetComponent<Transform>().localPosition += new Vector3(0f, -0.15f, 0f);
						// Each frame adds 1/35 of the remaining angle: from 0 the first step is
						// about 20.6 degrees. The general spin at the end of the phase-20 case
						// skips this step, so the two do not conflict.
						if (rolly < 720){
							rolly +=  (720 - rolly)/35;
							GetComponent<Transform>().localRotation = Quaternion.Euler(new Vector3(0, rolly, 0)); 
						}
						if (pos.y < -4.5f){
							rolly = 0;
							ta = 0;
							patan = 6; //変更できる値
						}
						break;

					//ぐるぐる（左にいったら）中央に戻る
					case 6:
						// kasoku grows by 0.002 each frame, so the push to the right speeds up
						// while x is negative. y rises 0.04 per frame up to 0, and z eases toward
						// 21.
						if(pos.x < 0){
						kasoku += 0.002f;
						GetComponent<Transform>().localPosition += new Vector3(kasoku, 0f, 0f); 
						}
						if (pos.y < 0){
							GetComponent<Transform>().localPosition += new Vector3(0f, .04f, 0f); 
						}
						if (pos.z < 20){
							GetComponent<Transform>().localPosition += new Vector3(0f, 0f, (21-pos.z)/60); 
						}

						t ++; //変更できる値
						// Pitch is raised 1 degree a frame for t 1 to 29, lowered 2 a frame for t
						// 60 to 89, and raised 1 a frame for t 100 to 129. This ends about one
						// degree below level, and the reset at t 181 zeroes it.
						if (t < 30){
							rollx ++; 
						}
						if (t >= 60 && t < 90){
							rollx -= 2; 
						}
						if (t >= 100 && t < 130){
							rollx ++; 
						}
						if (t == 80){
							biru_zentai.GetComponent<biruzensc>().patan = 50; //変更できる値
						}
						// Every 25 frames a kurageko appears at x = 7, alternating top and bottom
						// through hi.
						if (t % 25 == 0){
							//被弾で速くなるタマコ
							Instantiate(kurageko, new Vector3(7f, 9.5f * hi, 0f), Quaternion.identity);
							hi *= -1;
						}
						GetComponent<Transform>().localRotation = Quaternion.Euler(new Vector3(rollx, 0, 0)); 
						if (t > 180){
							t = 0;
							ta = 0;
							kasoku = 0f;
							rollx = 0;
							rolly = 0;
							GetComponent<Transform>().localRotation = Quaternion.Euler(new Vector3(0, 0, 0)); 
							patan = 7; 
						}
						break;

					//右斜めに行きながら、大砲を撃ち、ゆっくり帰る
					case 7:
						// Every 20 frames a lazaO is fired and given the muzzle-to-player angle.
						// Until frame 150, kurageko also spawn every 15 frames.
						ta ++;
						if (ta == 20){
							ta = 0;
							audioSource.PlayOneShot(otopi);
							Vector2 tpos = transform.position;
							Vector2 bloompos = bloomjiki.transform.position;
							neraiT = Mathf.Atan2(bloompos.y - (tpos.y-3.5f), bloompos.x - tpos.x)*Mathf.Rad2Deg;
							GameObject lazaO = (GameObject)GameObject.Instantiate(this.lazaO, transform.position + new Vector3(0f, -3.5f, 0), Quaternion.identity);
							lazaO.GetComponent<lazaO>().nerai = neraiT;
						}
						t ++; 
						if (t < 150 && t % 15 == 0){ 
							Instantiate(kurageko, new Vector3(7f, 9.5f * hi, 0f), Quaternion.identity);
							hi *= -1;
						}
						if (t > 220) {
							t = 0;
							ta = 0; 
							neraiT = 0;
							kasoku = 0;
							patan = 8; 
						}
						break;

					//右端に行く
					case 8:
						// The step is -0.2 + kasoku. It moves left at first, stops after 20
						// frames, then speeds up to the right until x > 25 and snaps to (25, 3,
						// 0).
						kasoku += 0.01f;
						this.GetComponent<Transform>().localPosition += new Vector3(-0.2f + kasoku, 0f, 0);
						if (pos.x > 25){
							kasoku = 0;
							GetComponent<Transform>().localPosition = new Vector3(25, 3, 0);
							patan = 9; 
						}
						break;

					//甲冑と中央の高さに戻る
					case 9:
						// Eases toward x = 5.5. The target is below 6, so the x < 6 test is always
						// reached, and the boss snaps to (6, 3, 0).
						GetComponent<Transform>().localPosition += new Vector3((5.5f-pos.x)/30, 0f, 0);
						
						if (pos.x < 6){
							GetComponent<Transform>().localPosition = new Vector3(6, 3, 0);
							// The sequence repeats from the cannon step with te 1 and then te 2.
							// After the third pass it resets te and moves to phase 26.
							if (te < 2){
								te ++;
								patan = 1; 
							}else{
								t = 0;
								te = 0;
								keitai = 26;//変更できる値
							}
						}
						break;
				}
				// The boss spins 2 degrees of yaw per frame, wrapping at 360, in every step except
				// 5 (which eases its own yaw) and 6 (which pitches instead).
				if (patan <= 4 || patan >= 7){
					rolly += 2;
					GetComponent<Transform>().localRotation = Quaternion.Euler(new Vector3(0, rolly, 0)); 
					if (rolly >= 360){
						rolly = 0;
					}
				}
				break;

			//拡散弾を撃ち続ける
			case 60:


				// Follows the player's height at 1/90 of the gap per frame. Every 18 frames it
				// fires nine shots 40 degrees apart, a full 360-degree ring.
				ta ++;
				Vector2 pos2 = bloomjiki.transform.position;
				GetComponent<Transform>().localPosition += new Vector3(0, (pos2.y - pos.y)/90f, 0);
				//変更できる値
				if (ta == 18){
					ta = 0;
					audioSource.PlayOneShot(otopi);
					for (i = 1; i <= 9; i ++){ 
						//変更できる値
						GameObject tamax1 = (GameObject)GameObject.Instantiate(tamax, transform.position, Quaternion.Euler(new Vector3(0, 0, 90 + kakuT)));
						tamax1.GetComponent<tamaasc>().speed = 0.2f;
						tamax1.GetComponent<tamaasc>().kk = 0.010f;
						// kaku adds kasokuT, which grows by 5 each volley, so each ring's kaku
						// values turn 5 degrees further than the last.
						tamax1.GetComponent<tamaasc>().kaku = kakuT + kasokuT;
						kakuT += 40;
					}
					kasokuT += 5; 
				}
				break;
			
			case 10: //頭の虫が出ている
				// te counts frames here. If it reaches 1000 the boss leaves to phase 15 without
				// the 8000 bonus.
				te ++; //変更できる値 
				float b = 0.5f; 	//前後半径
				float c = 2f; 	//上下半径
				kaiten += 1.5f; //回転の速さ
				// Ellipse with a half-width of 0.5 on x and a half-height of 2 on y, started at
				// 1.5 degrees per frame. At kaiten 0, x = xxx + 0.5 - 0.5 = xxx and y = yyy, so
				// the path starts exactly at the saved centre.
				float x = b * Mathf.Cos(Mathf.Deg2Rad*kaiten) + xxx - 0.5f; 
				float y = c * Mathf.Sin(Mathf.Deg2Rad*kaiten) + yyy;
				GetComponent<Transform>().localPosition = new Vector3(x, y, 0);
				//変更できる値
				ta ++;
				// Every 51 frames a fan of five aimed shots is fired at -40, -20, 0, +20 and +40
				// degrees from the player direction. kakuT is then reset to -40 for the next fan.
				if (ta > 50){
					//狙い撃ち弾
					Vector2 tpos = transform.position;
					Vector2 bloompos = bloomjiki.transform.position;
					neraiT = Mathf.Atan2(bloompos.y - tpos.y, bloompos.x - tpos.x)*Mathf.Rad2Deg;
					for (i = 1; i <= 5; i ++){
						GameObject tamaa1 = (GameObject)GameObject.Instantiate(tamaa, transform.position, Quaternion.Euler(new Vector3(0, 0, neraiT + kakuT)));
						tamaa1.GetComponent<tamaasc>().speed = 0.2f;
						tamaa1.GetComponent<tamaasc>().kaku = neraiT + kakuT;
						kakuT += 20;
						ta = 0;
					}
					kakuT = -40;
				} 
				if (kaiten > 360){
					kaiten = 0;
					t = 0;
					ta = 0;
					keitai = 11;//変更できる値
				}
				// Passing 700 lost life (below 9300) ends this phase. life is clamped to 9300, so
				// the next 1000 points of damage reach the 8300 death threshold.
				if (life < 9300 || te >= 1000){
					GetComponent<BoxCollider>().enabled = false;
					Instantiate(bakupaa, transform.position + new Vector3(0f, 0f, 0f), Quaternion.identity);
					if (te < 1000){ 
						gamen.GetComponent<canvassc>().score += 8000;
					}
					t = 0;
					ta = 0;
					te = 0;
					kazu = 0;
					life = 9300;
					keitai = 15;//変更できる値
				}
				break;


			// Phase 11 returns to 10 after 290 frames. kazu counts the destroyed Gop arms, which
			// come out in phase 33, so the bomb branch needs two of them gone.
			case 11: //ダメージ声
				// In this branch a bomb aimed at the player is thrown once per 41-frame cycle, at
				// ta 38.
				if (kazu == 2){
					//変更できる値
					ta ++;
					if (ta == 38){
						Vector2 tpos = transform.position;
						Vector2 bloompos = bloomjiki.transform.position;
						neraiT = Mathf.Atan2(bloompos.y - tpos.y, bloompos.x - tpos.x)*Mathf.Rad2Deg;
						GameObject bakudanob = (GameObject)GameObject.Instantiate(bakudan, transform.position, Quaternion.identity);
						bakudanob.GetComponent<bakudansc>().nerai = neraiT;
					}
					if (ta > 40){
						ta = 0;
					}
				}
				t ++; 
				// t is not reset when going back, but kaiten stays 0 from phase 10's exit, so the
				// ellipse starts again from its centre.
				if (t > 290){
					keitai = 10;
				}
				// Same damage exit as phase 10, always with the 8000 bonus.
				if (life < 9300){
					GetComponent<BoxCollider>().enabled = false;
					Instantiate(bakupaa, transform.position + new Vector3(0f, 0f, 0f), Quaternion.identity);
					gamen.GetComponent<canvassc>().score += 8000;
					t = 0;
					ta = 0;
					te = 0;
					kazu = 0;
					keitai = 15;//変更できる値
				}
				break;

			//クラゲを使った強襲
			case 15: //ダメージ声
				t ++; 
				// kasoku drops 0.005 per frame, so the upward drift of 0.05 turns into a fall
				// after 10 frames. The fall stops at y = -11.
				if (pos.y > -11){
					kasoku -= 0.005f;
					transform.Translate(0.05f, 0.05f + kasoku, 0);
				}
				// Every 15 frames a kurageko spawns at x = 5 on alternating sides.
				if (t % 15 == 0){ 
					Instantiate(kurageko, new Vector3(5f, 9.5f * hi, 0f), Quaternion.identity);
					hi *= -1;
				} 
				// After 145 frames the boss is placed at (6, -11, 0) with a kurage parented 3.5
				// units below it, and the building object gets patan 30.
				if (t > 145){
					t = 0;
					te = 0;
					kazu = 0;
					kakuT = 0;
					kasoku = 0;
					keitai = 17;
					biru_zentai.GetComponent<biruzensc>().patan = 30; //変更できる値
					GetComponent<Transform>().localPosition = new Vector3(6, -11, 0);
					GameObject kurageO1 = (GameObject)GameObject.Instantiate(kurage, new Vector3(6, -14.5f, 0), Quaternion.identity);
					kurageO1.transform.parent = transform;
				}
				break;


			//下端に行って、上に上がる
			case 17: //ダメージ声
				// Rises 0.07 per frame while spinning 2 degrees a frame, then starts phase 20 once
				// y > 3. patan should be 0 here from its start value or from phase 52.
				transform.Translate(0, 0.07f, 0);
				if (pos.y > 3f){ 
					keitai = 20; //変更できる値
				}
				rolly += 2;
				GetComponent<Transform>().localRotation = Quaternion.Euler(new Vector3(0, rolly, 0)); 
				if (rolly >= 360){
					rolly = 0;
				}
				break;

			//しばらくたたずむ
			case 26:
				t ++; 
				// The boss spins until frame 120. From frame 105 it falls with a speed that grows
				// by 0.04 per frame. It moves on only after it is below y = -11 and at least 150
				// frames have passed.
				if (t < 120){
					rolly += 2;
					GetComponent<Transform>().localRotation = Quaternion.Euler(new Vector3(0, rolly, 0)); 
				}
				if (t > 105){
					kasoku -= 0.04f;
					GetComponent<Transform>().localPosition += new Vector3(0f, kasoku, 0f); 
				}
				// The boss is repositioned, rotated to face along the floor, and patan is zeroed
				// so that phase 35 starts with pattern 0.
				if (pos.y < -11 && t >= 150){
					t = 0;
					te = 0;
					ta = 0;
					GetComponent<Transform>().localPosition = new Vector3(3, -11, -10);
					GetComponent<Transform>().localRotation = Quaternion.Euler(new Vector3(0, 90, -90));;
					patan = 0;
					keitai = 30;//変更できる値
				}
				break;

			//ドドドド（床にいったら停止）
			case 30:
				// Pauses 30 frames, then turns the particles back on.
				t ++; 
				if (t > 30){
					t = 0;
					gomoripar.GetComponent<ParticleSystem>().enableEmission = true;
					keitai = 31;//変更できる値
				}
				break;
			
			//前に上がりすぎないとき
			case 31:
				// Climbs 0.4 per frame. Past y = 8 it is moved to (6, 15, 1.5), shrunk to 0.6 and
				// rotated for the drop in phase 32.
				GetComponent<Transform>().localPosition += new Vector3(0f, 0.4f, 0);
				if (pos.y > 8){
					GetComponent<Transform>().localPosition = new Vector3(6, 15, 1.5f);
					GetComponent<Transform>().localRotation = Quaternion.Euler(new Vector3(0, 90, 90));
					GetComponent<Transform>().localScale = new Vector3(0.6f, 0.6f, 0.6f);
					keitai = 32;//変更できる値
				}
				break;
				
			case 32:
				GetComponent<Transform>().localPosition += new Vector3(0f, -0.6f, 0);
				// Below y = -15 its rotation and scale are restored and it is placed off screen to
				// the right at (15, 0, 0), ready to slide in.
				if (pos.y < -15){
					GetComponent<Transform>().localPosition = new Vector3(15, 0, 0);
					GetComponent<Transform>().localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
					GetComponent<Transform>().localScale = new Vector3(1, 1, 1);
					keitai = 33;//変更できる値
				}
				break;
			case 33:
				GetComponent<Transform>().localPosition += new Vector3(-0.15f, 0, 0);
				// On arrival at x = 6, four Gop objects with ban 0 to 3 are spawned, the collider
				// is turned back on and kazu is cleared.
				if (pos.x < 6){
					GetComponent<Transform>().localPosition = new Vector3(6, 0, 0);
					GetComponent<BoxCollider>().enabled = true;
					gomoripar.GetComponent<ParticleSystem>().enableEmission = false;
					GameObject Gob = (GameObject)GameObject.Instantiate(gop, transform.position, Quaternion.identity);
					Gob.GetComponent<Gop>().ban = 0;
					GameObject Gobb = (GameObject)GameObject.Instantiate(gop, transform.position, Quaternion.identity);
					Gobb.GetComponent<Gop>().ban = 1;
					GameObject Gobbb = (GameObject)GameObject.Instantiate(gop, transform.position, Quaternion.identity);
					Gobbb.GetComponent<Gop>().ban = 2;
					GameObject Gobbbb = (GameObject)GameObject.Instantiate(gop, transform.position, Quaternion.identity);
					Gobbbb.GetComponent<Gop>().ban = 3;
					biru_zentai.GetComponent<biruzensc>().patan = 40; //変更できる値
					t = 0;
					kazu = 0;
					keitai = 34;//変更できる値
				}
				break;

			//たたずむ
			case 34:
				t ++;
				// The ellipse centre and angle offsets are seeded after a 50-frame wait. Pattern 1
				// starts its spread 15 degrees wider than pattern 0.
				if (t > 50){
					t = 0;
					ta = 0;
					kaiten = 0;
					kakuT = -5;
					if (patan == 1){
						kakuT = -20;
					}
					kakuTT = -50;
					kasokuT = 0;
					xxx = pos.x;
					yyy = pos.y;
					keitai = 35;//変更できる値
				}
				break;

			//散弾
			case 40:
				// A 20-frame pause before the scatter phase.
				t ++;
				if (t > 20){
					t = 0;
					ta = 0;
					kaiten = 0;
					keitai = 41;//変更できる値
				}
				break;

			//散弾
			case 41:
				t ++;
				ta ++;
				b = 0.5f;
				c = 2f;
				// One full ellipse at 2 degrees per frame takes 180 frames. The boss then holds
				// still, because kaiten stops at 360.
				if (kaiten < 360){
					kaiten += 2;
					x = b * Mathf.Cos(Mathf.Deg2Rad*kaiten) + xxx - 0.5f;
					y = c * Mathf.Sin(Mathf.Deg2Rad*kaiten) + yyy;
					GetComponent<Transform>().localPosition = new Vector3(x, y, 0);
				}
				// Every 50 frames three aimed shots are fired with speeds 0.1, 0.15 and 0.2. All
				// three share the same kaku.
				if (kazu < 3 && ta % 50 == 0){
					Vector2 tpos = transform.position;
					Vector2 bloompos = bloomjiki.transform.position;
					neraiT = Mathf.Atan2(bloompos.y - tpos.y, bloompos.x - tpos.x)*Mathf.Rad2Deg;
						for (i = 1; i <= 3; i++){
							GameObject tamaa1 = (GameObject)GameObject.Instantiate(tamaa, transform.position, Quaternion.Euler(new Vector3(0, 0, neraiT + kakuT)));
							tamaa1.GetComponent<tamaasc>().speed = 0.1f + kasokuT;
							tamaa1.GetComponent<tamaasc>().kaku = neraiT;
							kasokuT += 0.05f;
							ta = 0;
						}
						kasokuT = 0;
					}
				// With kazu at 3 or more, every 100 frames three columns of three shots are fired.
				// After the first volley kakuT restarts at -20, so later columns sit at -20, 0 and
				// +20 degrees, with speeds 0.08, 0.10 and 0.12.
				if (kazu >= 3 && ta % 100 == 0){
					Vector2 tpos = transform.position;
					Vector2 bloompos = bloomjiki.transform.position;
					neraiT = Mathf.Atan2(bloompos.y - tpos.y, bloompos.x - tpos.x)*Mathf.Rad2Deg;
					for (ii = 1; ii <= 3; ii ++){
						for (i = 1; i <= 3; i++){
							GameObject tamaa1 = (GameObject)GameObject.Instantiate(tamaa, transform.position, Quaternion.Euler(new Vector3(0, 0, neraiT + kakuT)));
							tamaa1.GetComponent<tamaasc>().speed = 0.08f + kasokuT;
							tamaa1.GetComponent<tamaasc>().kaku = neraiT + kakuT;
							kasokuT += 0.02f;
							ta = 0;
						}
						kasokuT = 0;
						kakuT += 20;
					}
					kakuT = -20;
				}
				
				// After 150 frames patan is set to 1, so the next pass through phases 34 and 35
				// runs pattern 1, which leads to the charge attack.
				if (t > 150){
					t = 0;
					ta = 0;
					kasokuT = 0;
					patan = 1;
					if (patan >= 4){
						patan = 0;
					}
					kaiten = 0;
					keitai = 34;//変更できる値
				}
				break;

			//上に上がり左に行き、
			case 35:
				//変更できる値
				ta ++;
				// Taller ellipse (half-height 3) at 1.5 degrees per frame, so one lap takes 240
				// frames.
				b = 0.5f;
				c = 3f;
				kaiten += 1.5f;
				x = b * Mathf.Cos(Mathf.Deg2Rad*kaiten) + xxx - 0.5f;
				y = c * Mathf.Sin(Mathf.Deg2Rad*kaiten) + yyy;
				GetComponent<Transform>().localPosition = new Vector3(x, y, 0);
				//変更できる値
				if (patan == 0 && ta % 50 == 0){
					// Pattern 0 fires four groups of three shots every 50 frames, at kaku 125-135,
					// 155-165, 185-195 and 215-225 degrees.
					for (ii = 1; ii <= 4; ii ++){
						for (i = 1; i <= 3; i++){
							GameObject tamaa1 = (GameObject)GameObject.Instantiate(tamaa, transform.position, Quaternion.identity);
							tamaa1.GetComponent<tamaasc>().speed = 0.2f;
							tamaa1.GetComponent<tamaasc>().kaku = kakuT + kakuTT + 180;
							kakuT += 5;
							ta = 0;
						}
						kakuT = -5;
						kakuTT += 30;
					}
					kakuTT = -50;
				}
				// Pattern 1 sends out a honoox every 40 frames at 118 to 122 degrees, random, and
				// mirrors the sign each time through hi.
				if (patan == 1 && ta % 40 == 0){ 
					ran = Random.Range(0, 5);//変更できる値
					audioSource.PlayOneShot(otohi);
					GameObject honoox1 = (GameObject)GameObject.Instantiate(honoox, transform.position, Quaternion.identity);
					honoox1.GetComponent<honooX>().speed = 0.18f;
					honoox1.GetComponent<honooX>().kaku = (118 + ran) * hi;
					hi *= -1;
				}
				Vector2 jikipos = bloomjiki.transform.position;
				// While the player is right of x = 5.5, an aimed bomb is also thrown every 80
				// frames.
				if (jikipos.x > 5.5 && ta % 80 == 0){ 
					Vector2 tpos = transform.position;
					Vector2 bloomposs = bloomjiki.transform.position;
					neraiT = Mathf.Atan2(bloomposs.y - tpos.y, bloomposs.x - tpos.x)*Mathf.Rad2Deg;
					GameObject bakudanob = (GameObject)GameObject.Instantiate(bakudan, transform.position, Quaternion.identity);
					bakudanob.GetComponent<bakudansc>().nerai = neraiT;
				}
				// After a full lap, pattern 0 moves to the scatter phase 40. Pattern 1 flashes
				// bright, turns on the particles and starts the charge attack in phase 50.
				if (kaiten >= 360){
					kaiten = 0;
					t = 0;
					ta = 0;
					if (patan == 0){
						keitai = 40;//変更できる値
					}
					if (patan == 1){
						audioSource.PlayOneShot(ototame);
						gomori.GetComponent<SkinnedMeshRenderer>().material.color = new Color(3, 3, 3, 1);
						gomoripar.GetComponent<ParticleSystem>().enableEmission = true;
						keitai = 50;//変更できる値
					}
				}
				break;
		}

		//ゴリがダメージをくらった状態
		if (life <= 8300 && keitai < 99){ //クリア条件
			// Checked after both switches each frame, so the death phase can cut into any earlier
			// phase. Phases 99 and 100 are excluded so the countdown is not restarted.
			t = 0;
			keitai = 99;//変更できる値
		}
		// tdame goes from 1 at the hit up to 5 over the next frames, then the hit sound plays and
		// the tint returns to white. In phase 60 the black tint is kept and no sound plays.
		if (tdame >= 1 && keitai < 100){ 
			tdame ++;
			if (tdame > 4){ 
				if (keitai != 60){
					audioSource.PlayOneShot(otoa);
					gomori.GetComponent<SkinnedMeshRenderer>().material.color = new Color(1, 1, 1, 1);
				}
				tdame = 0;
			}
		}
		// The boss is destroyed when canvassc's tekikesi is true.
		if (gamen.GetComponent<canvassc>().tekikesi){
			Destroy(this.gameObject);
		}
		Animator anime = GetComponent<Animator>();
		anime.SetInteger("kei", keitai);

	}

	/// <summary>
	/// Each hit from either shot layer takes away its damage, sets the pink tint (except in phase
	/// 60) and starts the tdame countdown read by Update.
	/// </summary>
	void OnTriggerEnter(Collider syoa) {
		int a = LayerMask.NameToLayer("syotto_a");
		int b = LayerMask.NameToLayer("syotto_b");
		if(syoa.gameObject.layer == a){
			life -= damea;
			if (keitai != 60){
				gomori.GetComponent<SkinnedMeshRenderer>().material.color = new Color(1, 0.75f, 0.75f, 1);
			}
			tdame = 1;
		}
		if(syoa.gameObject.layer == b){
			life -= dameb;
			if (keitai != 60){
				gomori.GetComponent<SkinnedMeshRenderer>().material.color = new Color(1, 0.75f, 0.75f, 1);
			}
			tdame = 1;
		}
	}
}
