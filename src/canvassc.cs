/*
 * Drives the whole game flow as a frame-counted state machine: the integer dankai selects a branch
 * in Update, and t counts frames inside a state. The flow runs logo, title, round setup, play, and
 * then either a continue prompt, game over or a results screen before returning to the title.
 * Scenes are switched by writing patan codes to the siro component. While a round is in play the
 * loop sits in state 10, which only redraws the life bar and score digits. States 11, 17 and 40
 * are never assigned in this class, so they start only when dankai is written from elsewhere.
 */
using UnityEngine;
using UnityEngine.UI;

public class canvassc : MonoBehaviour
{
    void Awake()
    {
        //フレームレート指定
        Application.targetFrameRate = 48;
    }

	/// <summary>
	/// Starts at -10 so the logo state runs once at launch; state 100 returns to 0, not -10.
	/// </summary>
	public int dankai=-10;
	public float t;
	float duely;
	public int score;
	public int life=10;
	public int scorex;	
	public int lifex;
	public bool kon;
	public bool konyn=true;
	public bool tekikesi=false;

	GameObject bloomjiki;
	GameObject siro;
	GameObject biru_zentai;
	GameObject kumo;
	public GameObject duel;

	public GameObject kamera;

	public GameObject rogo;
	public GameObject Tbotan;
	public GameObject title;
	public GameObject lifemoji;
	public GameObject lifegeeji;
	public GameObject lifewaku;
	public GameObject lifebaa;

	public GameObject tensuub;
	public GameObject tensuuc;
	public GameObject tensuud;
	public GameObject tensuue;
	public GameObject tensuuf;

	public GameObject gameover;

	public GameObject EDbloom;
	public GameObject EDscore;
	public GameObject EDlife;
	public GameObject EDhbonus;
	public GameObject EDtotitle;
	public GameObject EDrank;
	public GameObject EDs;

	public GameObject ranks;
	public GameObject ranka;
	public GameObject rankb;
	public GameObject rankc;
	public GameObject rankd;

	public GameObject konmoji;
	public GameObject konhaato;

	AudioSource audioSource;
	public AudioClip otostart;
	public AudioClip otoduel;
	public AudioClip otoa;
	public AudioClip otob;

	public GameObject popset;
	GameObject kabe;

	// Use this for initialization
	void Start()
	{
		audioSource = gameObject.GetComponent<AudioSource> ();

		siro = GameObject.Find ("siro");
		biru_zentai = GameObject.Find ("biru_zentai");

		kumo = GameObject.Find ("kumo");

		kamera = GameObject.Find ("kamera");

		kabe = GameObject.Find ("kabe");
	}
	
	// Update is called once per frame
	void Update()
	{
		switch(dankai)
		{
		case 0:
			t += 1;
			// The t > 60 guard ignores Z for the first 60 frames on the title screen.
			if (Input.GetKeyDown ("z") && t > 60) {
				t = 0;
				audioSource.PlayOneShot (otostart);
				//タイトルロゴcleared面
				siro.GetComponent<sirosc> ().patan = 121;
				dankai = 1;
			}
			break;
		case -10:
			t += 1;
			// Either Z or 111 frames skips the logo.
			if (Input.GetKeyDown ("z") || t > 110) {
				t = 0;
				rogo.GetComponent<RawImage> ().enabled = false;
				//タイトルロゴclearedパターンに
				siro.GetComponent<sirosc> ().patan = 11;
				dankai = 0;
			}
			return;
		case 1:
			t += 1;
			if (t > 50) {
				t = 0;
				Tbotan.GetComponent<tenmetusc> ().ten = false;
				Tbotan.GetComponent<RawImage> ().enabled = false;
				title.GetComponent<RawImage> ().enabled = false;
				dankai = 5;
			}
			return;
		case 5:

			// A fresh popset is created for each round, including every accepted continue, because
			// state 60 loops back here.
			GameObject popsetago = Instantiate (
				popset, 
				new Vector3 (0f, 0f, 0f), 
				transform.rotation) as GameObject;

			// Copies kon onto the new popset; both branches together amount to assigning kon
			// directly.
			if (kon == false) {
				popsetago.GetComponent<popsetsc> ().kon = false;
			} else {
				popsetago.GetComponent<popsetsc> ().kon = true;
			}

			score = 0;
			life = 10;
			tekikesi = false;

			lifemoji.GetComponent<RawImage> ().enabled = true;
			lifewaku.GetComponent<RawImage> ().enabled = true;
			lifegeeji.GetComponent<RawImage> ().enabled = true;
				// Undoes the +30 x shift that state 18 applies to kabe.
				kabe.GetComponent<Transform> ().localPosition = new Vector3 (0f, 0f, 0f);
		
			siro.GetComponent<sirosc> ().patan = 200;
			t = 0;
			dankai = 6;
			return;
	    case 6:
			// The round setup spends exactly one frame with patan 200 before switching to 11.
			siro.GetComponent<sirosc> ().patan = 11;
			dankai = 10;
			return;
		case 10:
			//score表示
			//life表示

			if (lifex != life) {
				// The bar's x scale equals life, so life 10 gives scale 10 and life 0 collapses
				// it.
				lifebaa.GetComponent<Transform> ().localScale = new Vector3 (life, 1f, 1f);
				lifex = life;
			}

			if (scorex != score) {
				// Digit objects show the tens through hundred-thousands places; the ones digit is
				// never written. For score 12340, b=4, c=3, d=2, e=1, f=0. Scores of 1,000,000 or
				// more lose their top digit.
				tensuub.GetComponent<tensuusc> ().suuji = (score/10) % 10;
				tensuuc.GetComponent<tensuusc> ().suuji = (score/100) % 10;
				tensuud.GetComponent<tensuusc> ().suuji = (score/1000) % 10;
				tensuue.GetComponent<tensuusc> ().suuji = (score/10000) % 10;
				tensuuf.GetComponent<tensuusc> ().suuji = (score/100000) % 10;

				// henka = 1 marks each digit as changed.
				tensuub.GetComponent<tensuusc> ().henka = 1;
				tensuuc.GetComponent<tensuusc> ().henka = 1;
				tensuud.GetComponent<tensuusc> ().henka = 1;						
				tensuue.GetComponent<tensuusc> ().henka = 1;						
				tensuuf.GetComponent<tensuusc> ().henka = 1;						

				scorex = score;
			}

			return;

		case 11:
			//決闘表示
			t += 1;
			audioSource.PlayOneShot (otoduel);
			duel.GetComponent<RectTransform> ().sizeDelta = new Vector2 (640f, 0f);
			duel.GetComponent<RawImage> ().enabled = true;
			duely = 0;
			dankai = 12;
			return;

		case 12:
			// Opens by 8 units a frame, so 16 frames reach exactly 128; the clamp covers
			// overshoot.
			duely += 8f;
			duel.GetComponent<RectTransform> ().sizeDelta = new Vector2 (640f, duely);

			if (duely >= 128f) {//128
				duel.GetComponent<RectTransform> ().sizeDelta = new Vector2 (640f, 128f);
				dankai = 13;
			}
			return;

		case 13:
			t += 1;

			// The sound plays again at frame 120, then the banner closes at 8 per frame from 128
			// back to 0 in 16 frames.
			if (t == 120) {
				audioSource.PlayOneShot (otoduel);
			}

			if (t > 120) {
				duely -= 8f;
				duel.GetComponent<RectTransform> ().sizeDelta = new Vector2 (640f, duely);

				if (duely <= 0f) {
					t = 0;
					duel.GetComponent<RawImage> ().enabled = false;
					duel.GetComponent<RectTransform> ().sizeDelta = new Vector2 (640f, 0f);
					dankai = 10;
				}
			}
			return;

		case 17:
			siro.GetComponent<sirosc> ().patan = 121;
			kamera.GetComponent<kamera> ().bgm = 0;
			kamera.GetComponent<kamera> ().narasu = true;
			dankai = 18;
			return;

		case 18:
			t += 1;
			if (t > 50) {
				t = 0;
				siro.GetComponent<sirosc> ().patan = 200;
				tekikesi = true;
				biru_zentai.GetComponent<biruzensc> ().patan = 100;
				kumo.GetComponent<ParticleSystem> ().enableEmission = false;
				kamera.GetComponent<kamera> ().bgm = 0;
				kamera.GetComponent<kamera> ().narasu = true;
				// Assumes a bloomjiki(Clone) exists; Find returns null otherwise.
				bloomjiki = GameObject.Find ("bloomjiki(Clone)");
				Destroy (bloomjiki.gameObject);
				lifemoji.GetComponent<RawImage> ().enabled = false;
				lifewaku.GetComponent<RawImage> ().enabled = false;
				lifegeeji.GetComponent<RawImage> ().enabled = false;
				// Moves kabe 30 units right while the game is over; states 5 and 100 reset it to
				// the origin.
				kabe.GetComponent<Transform> ().localPosition += new Vector3 (30f, 0f, 0f);
				dankai = 50;
			}
			return;

		case 40:

			t += 1;

			// Sets patan 20 on the player clone at frame 150; state 41 starts 31 frames later.
			if (t == 150) {
				//bloomやめる
				bloomjiki = GameObject.Find ("bloomjiki(Clone)");
				bloomjiki.GetComponent<jikisc> ().patan = 20;
			}

			if (t > 180) {
				t = 0;
				dankai = 41;
			}
			return;


		case 41:
			//scoreデカデカと
			//life
			//bloom
			//大喝采

			t += 1;

			if (t == 5) {
				audioSource.PlayOneShot (otob);

				EDlife.GetComponent<RawImage> ().enabled = true;
				//score発生
				score += life * 1000;
				tensuub.GetComponent<tensuusc> ().suuji = (score/10) % 10;
				tensuuc.GetComponent<tensuusc> ().suuji = (score/100) % 10;
				tensuud.GetComponent<tensuusc> ().suuji = (score/1000) % 10;
				tensuue.GetComponent<tensuusc> ().suuji = (score/10000) % 10;
				tensuuf.GetComponent<tensuusc> ().suuji = (score/100000) % 10;

				tensuub.GetComponent<tensuusc> ().henka = 1;
				tensuuc.GetComponent<tensuusc> ().henka = 1;
				tensuud.GetComponent<tensuusc> ().henka = 1;						
				tensuue.GetComponent<tensuusc> ().henka = 1;						
				tensuuf.GetComponent<tensuusc> ().henka = 1;						

				scorex = score;
				}

			if (t == 25) {
				audioSource.PlayOneShot (otob);
				EDrank.GetComponent<RawImage> ().enabled = true;
				}
			

			Vector3 bloomard = EDbloom.GetComponent<RectTransform> ().anchoredPosition;

			if (t > 75) {
				// Eases EDbloom toward y = -45 by one twentieth of the remaining gap each frame.
				// From a gap of 845 it takes about 100 frames to come within 5.
				EDbloom.GetComponent<RectTransform> ().localPosition += new Vector3 (0, (-45f - bloomard.y) / 20f, 0);
			}

			// This check does not wait for t > 75; once EDbloom sits below -40, the rank appears
			// and the state changes, so it spawns only once.
			if (bloomard.y < -40) {

				// Rank thresholds: ranks is used at 130000 and above, ranka from 115000, rankb
				// from 100000, rankc from 80000, and rankd below that. A score of 120000 gets
				// ranka.
				if (score >= 130000) {
					Instantiate (ranks, 
						transform.position + new Vector3 (30f, 30f, 0f), Quaternion.identity);
				} else if (score < 130000 && score >= 115000) {
					Instantiate (ranka, 
						transform.position + new Vector3 (30f, 30f, 0f), Quaternion.identity);
				} else if (score < 115000 && score >= 100000) {
					Instantiate (rankb, 
						transform.position + new Vector3 (30f, 30f, 0f), Quaternion.identity);
				} else if (score < 100000 && score >= 80000) {
					Instantiate (rankc, 
						transform.position + new Vector3 (30f, 30f, 0f), Quaternion.identity);
				} else if (score < 80000) {
					Instantiate (rankd, 
						transform.position + new Vector3 (30f, 30f, 0f), Quaternion.identity);
				}

				EDtotitle.GetComponent<tenmetusc> ().ten = true;
				tekikesi = true;

				dankai = 42;
			}

			return;

		case 42:
			//tototitle

			if (Input.GetKeyDown ("z")) {
                    audioSource.PlayOneShot(otob);
                    EDtotitle.GetComponent<tenmetusc> ().ten = false;
				EDtotitle.GetComponent<RawImage> ().enabled = false;
				siro.GetComponent<sirosc> ().patan = 121;
				t = 0;
				dankai = 48;

			}
			return;

		case 48:
			t += 1;
			if (t > 50) {
				t = 0;
				siro.GetComponent<sirosc> ().patan = 200;
				EDlife.GetComponent<RawImage> ().enabled = false;
				EDrank.GetComponent<RawImage> ().enabled = false;
				// Puts EDbloom back high up, so the next results screen eases it in again.
				EDbloom.GetComponent<RectTransform> ().localPosition = new Vector3 (100f, 800f, 0f);
				bloomjiki = GameObject.Find ("bloomjiki(Clone)");
				Destroy (bloomjiki.gameObject);
				lifemoji.GetComponent<RawImage> ().enabled = false;
				lifewaku.GetComponent<RawImage> ().enabled = false;
				lifegeeji.GetComponent<RawImage> ().enabled = false;
				EDs.GetComponent<RawImage> ().enabled = true;
				dankai = 90;
			}
			return;

		case 50:
			// kon decides between the continue prompt and an immediate game over.
			if (kon) {
				konmoji.GetComponent<RawImage> ().enabled = true;
				dankai = 55;
			} else {
				gameover.GetComponent<RawImage> ().enabled = true;
				dankai = 70;
			}
			return;

		case 55:
			t += 1;
			if (t > 10) {
				t = 0;
				// The selection always starts on the left option, konyn = true.
				konyn = true;
				konhaato.GetComponent<RectTransform> ().localPosition = new Vector2 (-144f, -20f);
				konhaato.GetComponent<RawImage> ().enabled = true;
				dankai = 56;
			}
			return;

		case 56:
			
			// Left and right both just flip between the two positions.
			if (Input.GetKeyDown("left")||Input.GetKeyDown("right")){
	                audioSource.PlayOneShot(otoa);
	                if (konyn) {
					konyn = false;
					konhaato.GetComponent<RectTransform> ().localPosition = new Vector2 (60f, -20f);
				} else {
					konyn = true;
					konhaato.GetComponent<RectTransform> ().localPosition = new Vector2 (-144f, -20f);
				}
			}

			if (Input.GetKeyDown ("z")) {
	                audioSource.PlayOneShot(otob);
	                konmoji.GetComponent<RawImage> ().enabled = false;
				konhaato.GetComponent<RawImage> ().enabled = false;

				// Choosing yes waits 50 frames in state 60 and then rebuilds the round from state
				// 5. Choosing no goes to game over.
				if (konyn) {
					siro.GetComponent<sirosc> ().patan = 200;
					dankai = 60;
				} else {
					siro.GetComponent<sirosc> ().patan = 200;
					gameover.GetComponent<RawImage> ().enabled = true;
					dankai = 70;
				}
			}
			return;

		case 60:
			t += 1;
			if (t > 50) {
				t = 0;
				score = 0;
				life = 10;
				tekikesi =false;
				dankai = 5;
			}
			return;

		case 70:
			t += 1;
			// Game over shows for 121 frames, then EDs shows for 171 frames in state 90.
			if (t > 120) {
				t = 0;
				gameover.GetComponent<RawImage> ().enabled = false;
				EDs.GetComponent<RawImage> ().enabled = true;
				dankai = 90;
			}
			return;

		case 90:
			t += 1;
			if (t > 170) {
				t = 0;
				EDs.GetComponent<RawImage> ().enabled = false;
				dankai = 100;
			}
			return;

		case 100:
			t = 0;
			siro.GetComponent<sirosc> ().patan = 1;
			title.GetComponent<RawImage> ().enabled = true;
			Tbotan.GetComponent<tenmetusc> ().ten = true;
			// kon is cleared here, so the continue option stays off on the next round unless it is
			// set again.
			kon = false;
			kabe.GetComponent<Transform> ().localPosition = new Vector3 (0f, 0f, 0f);
			dankai = 0;
			return;
		}
	}
}
