/*
 * Drives one enemy through a frame-counted state machine held in keitai. It rolls in toward x =
 * -2.5, stops to charge and fire the lazaM child, then drifts right while sweeping vertically.
 * OnTriggerEnter lowers life and tints the mesh, and Update later restores the tint. At zero life
 * it adds score, spawns baku and then item, and destroys itself; the counter t is shared by the
 * firing and death states.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tmusisc : MonoBehaviour {
	public GameObject T_musi_cube;
	public GameObject lazaM;
	public GameObject baku;
	public GameObject item;
	public int life;
	public AudioClip otoa;
	public AudioClip otolaza;
	AudioSource audioSource;
	GameObject gamen;
	GameObject bloomjiki;
	int keitai;
	int t;
	int tdame;
	float rollx;
	float yyy;

	/// <summary>
	/// Life lost per hit from layer syotto_a and syotto_b respectively.
	/// </summary>
	int damea = 3;
	int dameb = 2;

	void Start () {
		audioSource = gameObject.GetComponent<AudioSource>();
		gamen = GameObject.Find ("gamen");
		bloomjiki = GameObject.Find ("bloomjiki(Clone)");
	}
	
	void Update () {
		Vector3 pos = transform.position;
		
		switch(keitai){
		case 99:	//消滅処理開始
			lazaM.GetComponent<MeshRenderer>().enabled = false;
			lazaM.GetComponent<CapsuleCollider>().enabled = false;
			lazaM.GetComponent<ParticleSystem>().enableEmission = false;
			GetComponent<BoxCollider>().enabled = false;
			// Set in the same frame keitai becomes 100, so the hit-flash restore below, which
			// needs keitai < 100, never overwrites this colour.
			T_musi_cube.GetComponent<MeshRenderer>().material.color = new Color(3f,3f,3f,1f) ;
			gamen.GetComponent<canvassc>().score += 1500;
			keitai = 100;
			break;
		case 100:	//消滅処理中
			t++;
			if(t == 2){
				Instantiate(baku,transform.position,Quaternion.identity);
			}
			if(t > 10){
				Instantiate(item,transform.position,Quaternion.identity);
				Destroy(gameObject);		//ユニット消滅
			}
			break;
			
		case 0:	//登場処理開始
			yyy = pos.y;
			GetComponent<Transform>().localRotation = Quaternion.Euler(new Vector3(0f,0f,-90f));
			keitai = 10;
			break;
		case 10:    //前移動中
			// Moves a fiftieth of the remaining distance to x = -2.5 each frame; from x = 5 the
			// first step is -0.15, and state 20 begins once x passes -1.5, before the target is
			// reached.
			GetComponent<Transform>().localPosition += new Vector3((-2.5f - pos.x) / 50, 0f, 0f);
			rollx += 5f;
			if(rollx >= 360f){
				rollx = 0f;
			}
			GetComponent<Transform>().localRotation = Quaternion.Euler(new Vector3(rollx, 0f, -90f));
			if(pos.x < -1.5f){
				keitai = 20;
				lazaM.GetComponent<MeshRenderer>().enabled = true;
				lazaM.GetComponent<Transform>().localScale = new Vector3(2f,0.1f,0.1f);;
			}
			break;
		case 20:	//レーザー発射
			t++;
			if(t == 20){
				audioSource.PlayOneShot(otolaza);		//発射音
				lazaM.GetComponent<CapsuleCollider>().enabled = true;
				lazaM.GetComponent<ParticleSystem>().enableEmission = true;
				lazaM.GetComponent<MeshRenderer>().material.color = new Color(2f,1.8f,1.5f,1f);
				lazaM.GetComponent<Transform>().localScale = new Vector3(2f,0.4f,0.4f);
			}
			if(t > 20){		//レーザー照射開始
				// yyy is the entry height saved in state 0, so the unit sweeps toward the other
				// side of y = 0.
				if(yyy > 0f){	//y>0なら下降
					GetComponent<Transform>().localPosition += new Vector3(0.1f, -0.05f, 0f);
				}else{			//y<0なら上昇
					GetComponent<Transform>().localPosition += new Vector3(0.1f, 0.05f, 0f);
				}		
			}
			// rollx was kept below 360 in state 10, so this finishes the current roll and then
			// holds the rotation.
			if(rollx < 360f){
				rollx += 5f;
				GetComponent<Transform>().localRotation = Quaternion.Euler(new Vector3(rollx, 0f, -90f));
			}
			break;
		}
		// Checked after the switch, so the death state runs on the next frame; t is reset because
		// state 20 left it above 20.
		if(life <= 0 && keitai < 99){
			t = 0;
			keitai = 99;		//ライフが０なら消滅処理
		}
		
		//被弾処理
		if(tdame >= 1 && keitai < 100){
			tdame++;
			// tdame counts up from 1, so the sound plays and the normal colour returns on the
			// fourth Update after a hit.
			if(tdame > 4){
				audioSource.PlayOneShot(otoa);		//弾着音
				T_musi_cube.GetComponent<MeshRenderer>().material.color = new Color(1f,1f,1f,1f) ;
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
			T_musi_cube.GetComponent<MeshRenderer>().material.color = new Color(1f,0.75f,0.75f,1f) ;
			tdame = 1;
		}
		if(syoa.gameObject.layer == atari_b){
			life -= dameb;
			T_musi_cube.GetComponent<MeshRenderer>().material.color = new Color(1f,0.75f,0.75f,1f) ;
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
