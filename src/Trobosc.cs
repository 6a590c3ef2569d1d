/*
 * Runs a larger enemy through a state machine in keitai: it eases to mid-height, then bobs while
 * drifting left and attacking. Above 120 life it fires aimed three-shot spreads of tama at
 * bloomjiki; below that it sets the Animator henkei flag and fires rotating bursts of laza. After
 * 600 frames it flies off in state 80. At zero life it tilts, shrinks, spawns three baku and an
 * item, adds score and is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

public class Trobosc : MonoBehaviour {
	public GameObject T_robo_cube;
	public GameObject tama;
	public GameObject laza;
	public GameObject baku;
	public GameObject item;
	public int life;
	public AudioClip otoa;
	public AudioClip otopi;
	AudioSource audioSource;
	GameObject gamen;
	GameObject bloomjiki;
	bool henkei;
	int keitai;
	int t;
	int ta;
	int te;
	int tdame;
	int ran;
	float kaiten;
	float kakuT;
	float kasoku;
	float neraiT;
	float xxx;
	float yyy;

	int tb = 40;
	int hy = 1;
	int damea = 3;
	int dameb = 2;
	
	void Start () {
		audioSource = gameObject.GetComponent<AudioSource>();
		gamen = GameObject.Find ("gamen");
		bloomjiki = GameObject.Find ("bloomjiki(Clone)");
	}
	
	void Update () {
		Vector3 pos = transform.position;
		Vector3 rot = transform.localEulerAngles;
		
		switch(keitai){
			case 99:	//消滅処理開始
				GetComponent<BoxCollider>().enabled = false;
				T_robo_cube.GetComponent<SkinnedMeshRenderer>().material.color = new Color(0.4f,0.1f,0.1f,1f) ;
				
				gamen.GetComponent<canvassc>().score += 3000;
				// ran is 0 to 8; integer division makes the y tilt 0 to 2 degrees, and the z tilt
				// runs from +5 at ran 0 to -3 at ran 8.
				GetComponent<Transform>().localRotation = Quaternion.Euler(new Vector3(rot.x, rot.y - ((ran / 4)), rot.z - ((ran - 5) * 1)));
				keitai = 100;
				break;
			case 100:	//消滅処理中
				// Each frame rolls z by 0.4 degrees and shrinks scale by 0.002; (ran - 5) / 4
				// truncates to -1 only for ran 0 or 1, turning y one degree, otherwise 0.
				GetComponent<Transform>().localRotation = Quaternion.Euler(new Vector3(rot.x, rot.y - (((ran - 5) / 4)) , rot.z - 0.4f));
				GetComponent<Transform>().localScale -= new Vector3(0.002f,0.002f,0.002f);
				t++;
				if(t == 2){
					Instantiate(baku,transform.position + new Vector3(1.0f,0.5f,0f),Quaternion.identity);
				}
				if(t == 17){
					Instantiate(baku,transform.position + new Vector3(-1.0f,-1.5f,0f),Quaternion.identity);
				}
				if(t == 32){
					Instantiate(baku,transform.position + new Vector3(0f,0f,0f),Quaternion.identity);
				}
				if(t > 35){
					Instantiate(item,transform.position + new Vector3(0f,0f,-1.5f),Quaternion.identity);
					Destroy(gameObject);		//ユニット消滅
				}
			break;
			
			case 0:	//登場処理開始
				GetComponent<Transform>().localPosition += new Vector3(0f,0f,1.5f);
				GetComponent<Transform>().localRotation = Quaternion.Euler(new Vector3(0f, -130f, 0f));
				// hy sets the sign of kaiten's change in state 20; a unit above y = 0 gets -1, so
				// its sine bob first continues downward, the way it was travelling.
				if(pos.y > 0f){
					hy = -1;
				}else{
					hy = 1;
				}
				keitai = 10;
				break;
			case 10:    //螺旋前移動中
				GetComponent<Transform>().localPosition += new Vector3(0f, (0f - pos.y) / 30, 0f);
				if(pos.y < 1f && pos.y > -1f){
					kakuT = -40f;
					xxx = pos.x;
					yyy = pos.y;
					keitai = 20;
				}
				
				break;
			case 20:	//レーザー攻撃処理
				const float l = 0f;		//中心からの距離(半径)
				const float m = 2f;		//y座標幅調整用
				kaiten += 0.5f * hy;	//回転
				// With l = 0 the cosine term vanishes, so x is just xxx drifting left 0.004 per
				// frame while y swings 2 units either side of yyy, one full cycle every 720
				// frames.
				float v1 = l * Mathf.Cos(Mathf.Deg2Rad * kaiten) + xxx;	//初期位置を中心に回転
				float v2 = m * Mathf.Sin(Mathf.Deg2Rad * kaiten) + yyy;
				GetComponent<Transform>().localPosition = new Vector3(v1, v2, 1.5f);
				xxx -= 0.004f;
				ta++;
				
				if(life > 120){
					if(ta > 35){
						Vector2 p1 = transform.position;
        				Vector2 p2 = bloomjiki.transform.position;
        				neraiT = Mathf.Atan2((p2.y - p1.y), (p2.x - p1.x)) * 180f / Mathf.PI;
						kakuT = -40f;
						// Three shots at neraiT - 40, neraiT and neraiT + 40 degrees, one volley
						// every 36 frames since ta must exceed 35; kakuT is then left at 0.
						for(int i = 1;i <= 3;i++){
							GameObject Tn = (GameObject)Instantiate(tama,transform.position + new Vector3(0f,0f,-1.5f),Quaternion.Euler(new Vector3(0,0,neraiT + kakuT)));
							Tn.GetComponent<tamaasc>().speed = 0.15f;
							Tn.GetComponent<tamaasc>().kaku = neraiT + kakuT;	//弾の初速と角度を設定
							kakuT += 40f;
						}
						kakuT = 0f;
						ta = 0;
					}
				}else{
					tb++;
					// tb cycles 0 to 80 and shots are allowed only once it passes 51, one every
					// four frames through ta, each turned 45 degrees from the last; the sound
					// plays only when kakuT is 0 or a multiple of 360.
					if(ta > 3 && tb > 51){
						ta = 0;
						if(kakuT == 0f || kakuT % 360f == 0f){
							audioSource.PlayOneShot(otopi);		//発射音
						}			
						GameObject Tn = (GameObject)Instantiate(laza,transform.position + new Vector3(-2.8f, -0.5f, -1.5f),Quaternion.Euler(new Vector3(0,0,kakuT)));
						Tn.GetComponent<tamaKIENAI>().speed = 0.01f;
						Tn.GetComponent<tamaKIENAI>().kk = 0.015f;
						Tn.GetComponent<tamaKIENAI>().kaku = kakuT;	//弾の初速と角度を設定
						kakuT += 45f;
					}
					if(tb > 80){
						tb = 0;
					}
				}
				if(life < 120 && !henkei){
					henkei = true;
				}
				break;
			case 80:	//消滅処理
				kasoku += 0.002f;
				GetComponent<Transform>().localPosition += new Vector3(-kasoku, -0.1f + kasoku, 0f);
				break;
		}
		te += 1;
		// keitai <= 80 excludes the death states; state 80 keeps accelerating by kasoku until
		// OnTriggerExit removes the unit.
		if(te > 600 && keitai <= 80){
			henkei = false;
			keitai = 80;		//時間切れで消滅処理
		}
		if(life <= 0 && keitai < 99){
			henkei = false;
			ran = Random.Range(0, 9);
			keitai = 99;		//ライフが０なら消滅処理
		}
		
		//変形フラグ設定
		Animator animator = GetComponent<Animator>();
		animator.SetBool("henkei", henkei);
		
		//被弾処理
		if(tdame >= 1 && keitai < 100){
			tdame++;
			if(tdame > 4){
				audioSource.PlayOneShot(otoa);		//弾着音
				T_robo_cube.GetComponent<SkinnedMeshRenderer>().material.color = new Color(1f,1f,1f,1f);
				tdame = 0;
			}
		}
	}
	
	//弾に当たった時
	void OnTriggerEnter(Collider syoa){
		int atari_a = LayerMask.NameToLayer("syotto_a");	//主弾レイヤー取得
		int atari_b = LayerMask.NameToLayer("syotto_b");	//副弾レイヤー取得
		if(syoa.gameObject.layer == atari_a){
			life -= damea;
			T_robo_cube.GetComponent<SkinnedMeshRenderer>().material.color = new Color(1f,0.75f,0.75f,1f) ;
			tdame = 1;
		}
		if(syoa.gameObject.layer == atari_b){
			life -= dameb;
			T_robo_cube.GetComponent<SkinnedMeshRenderer>().material.color = new Color(1f,0.75f,0.75f,1f) ;
			tdame = 1;
		}
	}

	//壁外に出たら
	void OnTriggerExit(Collider col){
		int kab = LayerMask.NameToLayer("kabe");		//ゲーム画面外レイヤー取得
		if(col.gameObject.layer == kab){
			Destroy(gameObject);	//ユニット消滅
		}
	}
}
