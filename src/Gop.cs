/*
 * Controls one arm of the gomori building as a state machine on keitai. The arm orbits the
 * building with a growing, then wobbling, radius and follows the building's own keitai. At 40 it
 * moves to a slot, turns, charges and fires a laser, then returns and restarts the orbit; at 50 it
 * slides right until 52 resets it. Shot hits lower its life and flash the arm, and at zero it
 * spins, shrinks and explodes, bumps the building's kazu and leaves an item. The building reaching
 * state 60, or a tekikesi order from canvassc, removes it at once.
 */
using UnityEngine;
 
public class Gop : MonoBehaviour {
	public GameObject Gop0;
	public GameObject laza;
	public GameObject baku;
	public GameObject item;
	/// <summary>
	/// Arm index. It offsets the start angle by 90 degrees per arm and also sets the laser slot
	/// height and the death spin speed.
	/// </summary>
	public int ban;
	public int life;
	public AudioClip otoa;
	public AudioClip otobotan;
	public AudioClip otolaza;
	GameObject gamen;
	GameObject siro;
	GameObject gomori;
	GameObject bloomjiki;
	int keitai;
	int t;
	int tdame;

 
	/// <summary>
	/// Sign of the ry drift in state 10; it flips whenever ry leaves -2..2.
	/// </summary>
	float henka = 1f;
	float kaiten,rx,ry,rz,rolly,rollz;
	float mmx,mmy,mmz;
	int damea = 3;
	int dameb = 2;
	AudioSource audioSource;
 
	void Start () {
		audioSource = gameObject.GetComponent<AudioSource> ();
		gamen = GameObject.Find("gamen");
		siro = GameObject.Find("siro");
		gomori = GameObject.Find("gomori(Clone)");
		bloomjiki = GameObject.Find("bloomjiki(Clone)");
 
	}
 
	// Update is called once per frame
	void Update () {
 
		// 外部建物の状態保持
		int gomorikeitai = gomori.GetComponent<teki_gomorisc>().keitai;
		// 解説：自分の位置保持
		Vector3 nakami2 = transform.position;
 
		// Start must have found gomori(Clone), since its keitai is read every frame before any
		// state runs.
		switch(keitai){
 
		// 解説：腕回収
		case 40:
 
			// レーザーstyleの時　角度と中心位置
			if(gomori.GetComponent<teki_gomorisc>().te == 0){
				// Moves a twentieth of the remaining gap per frame, easing toward x 8 and y -6 + 4
				// × ban (ban 1 gives y -2).
				transform.localPosition += new Vector3((8f-nakami2.x)/20f,(-6f+(4f * ban) - nakami2.y)/20f,0f);
			}
			else {
				//ずれ：腕回収時の、腕auraのAura3が、画面外に出る。
				transform.localPosition += new Vector3((5.5f-nakami2.x)/20f,(-7.5f+(5f * ban) - nakami2.y)/15f,0f);
			}
 
			// At 3 degrees per frame, rollz reaches -90 after 30 frames.
			rollz -= 3f;
 
			transform.localRotation = Quaternion.Euler(new Vector3(0f,0f,rollz));
 
			// 解説：90度回転したら次状態
			if(rollz <= -90f) {
 
				rollz = -90f;
 
				transform.localRotation = Quaternion.Euler(new Vector3(0f,0f,rollz));
 
				keitai = 41;
			}
			break;
 
		// 解説：レーザー開始 0.5秒
		case 41:
 
			t++;
 
			if(t == 1){
				audioSource.PlayOneShot (otobotan);
				laza.GetComponent<MeshRenderer>().enabled = true;
				laza.GetComponent<MeshRenderer>().material.color = new Color(0f,0.01f,0.01f,1f);
				laza.GetComponent<Transform>().localScale = new Vector3(60f,0.1f,0.1f);
 
				// 解説：レーザーstyleの時
				if(gomori.GetComponent<teki_gomorisc>().te >= 1){
 
					Vector2 aa = transform.position;
					Vector2 bb = bloomjiki.transform.position;
 
					// Atan2の結果はラジアンで返されるため、60分法に変換しています。変換係数は180/PIで、180/PI=57.29578
					rollz = Mathf.Atan2(bb.y - aa.y, bb.x - aa.x) * (180 / Mathf.PI);
					// Atan2 gives the heading to the player. The +90 is added only in the
					// rotation, so rollz keeps the raw heading.
					transform.localRotation = Quaternion.Euler(new Vector3(0f,0f,rollz +90));
				}
 
			}
 
			// 解説：0.5秒後に発射
			if(t > 30){
				// Fires on frame 31 of the charge, about 0.5 s at 60 fps, and resets t for the
				// firing count.
				t = 0;
 
				audioSource.PlayOneShot (otolaza);
				siro.GetComponent<sirosc>().patan = 1;
				laza.GetComponent<Transform>().localScale = new Vector3(60f,0.3f,0.3f);
				laza.GetComponent<MeshRenderer>().enabled = true;
				laza.GetComponent<MeshRenderer>().material.color = new Color(3f,3f,3f,1f);
				laza.GetComponent<BoxCollider>().enabled = true;
				laza.GetComponent<ParticleSystem>().enableEmission = true;
				keitai = 42;
			}
			break;
 
		// 解説：レーザー発射
		case 42:
			t++;
 
			// 解説：レーザー終了と次の準備
			if(t > 190){
				// The beam stays on for 191 frames.
				t = 0;
 
				siro.GetComponent<sirosc>().patan = 1;
 
				laza.GetComponent<MeshRenderer>().enabled = false;
				laza.GetComponent<BoxCollider>().enabled = false;
				laza.GetComponent<ParticleSystem>().enableEmission = false;
				Gop0.GetComponent<MeshRenderer>().material.color = new Color(1f,0.3f,0.3f,1.0f);
 
				keitai = 43;
			}
			break;
 
		// 解説：位置修正
		case 43:
			t++ ;
			// Frames 21 to 30 each close a tenth of the gap to the building. State 0 then rebuilds
			// the orbit from radius 0.
			if(t > 20){
				Vector3 pos = gomori.transform.position;
				transform.localPosition += new Vector3((pos.x -nakami2.x)/10f,(pos.y -nakami2.y)/10f,(pos.z -nakami2.z)/10f);
			}
			if(t > 30){
				t = 0;
				keitai = 0;
			}
			break;
 
		// 解説；撃破
		case 99:
			// The laser is disabled here as well, since death can come while it is firing.
			t = 0;
			laza.GetComponent<MeshRenderer>().enabled = false;
			laza.GetComponent<BoxCollider>().enabled = false;
			laza.GetComponent<ParticleSystem>().enableEmission = false;
			GetComponent<SphereCollider>().enabled = false;
			// 解説：銀色
			Gop0.GetComponent<MeshRenderer>().material.color = new Color(4f,4f,4f,1f);
			// 解説：得点プラス
			gamen.GetComponent<canvassc>().score += 2000;
 
			keitai = 100;
			break;
 
		case 100:
			// ban 0 spins 6 degrees per frame and ban 1 about 0.55. The 0.1 keeps ban 0 from
			// dividing by zero.
			rollz -= 0.6f/(ban + 0.1f);
			transform.localRotation = Quaternion.Euler(new Vector3(rollz,rollz,rollz));
 
			t += 1;
			// Over the 66 countdown frames, the scale shrinks by 0.66 on each axis.
			transform.localScale -= new Vector3(0.01f,0.01f,0.01f);
			// 解説：0.5秒間隔で爆発表示
			if(t == 2){
				Instantiate(baku,transform.position + new Vector3(1f,0.5f,0f),Quaternion.identity);
			}
			if(t == 32){
				Instantiate(baku,transform.position + new Vector3(-1f,-1.5f,0f),Quaternion.identity);
			}
			if(t == 62){
				Instantiate(baku,transform.position + new Vector3(0f,0f,0f),Quaternion.identity);
			}
			// 解説：約1秒後に破壊
			if(t > 65){
				gomori.GetComponent<teki_gomorisc>().kazu++;
				Instantiate(item,transform.position,Quaternion.identity);
				Destroy(gameObject);
			}
			break;
		// 解説：初期化
		case 0:
 
			// Arms with different ban start a quarter turn apart on the orbit.
			kaiten = 90f * ban;
			// 解説：行動開始時は銀色
			Gop0.GetComponent<MeshRenderer>().material.color = new Color(4f,4f,4f,1f);
			// 解説：各初期化
			rx = 0f;
			ry = 0f;
			rz = 0f;
			rolly = 0f;
			rollz = 0f;
			transform.localRotation = Quaternion.Euler(new Vector3(0f,rolly,rollz));
			keitai = 5;
			break;
 
		case 5:
			// 解説：x diffx 中心から離れていく奥行き方向移動用
			rx += 0.08f;
			// rx grows twice as fast as ry and rz. After about 50 frames rx reaches 4 while ry and
			// rz are near 2, which the clamp below sets exactly.
			ry += 0.04f;
			rz += 0.04f;
			// 解説：中心座標記憶
			Vector3 nakami = gomori.transform.position;
 
			// 解説：角度を進める
			kaiten += 4f;
			// 解説：極座標式で円移動する
			mmx = rx * Mathf.Cos(Mathf.Deg2Rad * kaiten) + nakami.x;
			mmy = ry * Mathf.Sin(Mathf.Deg2Rad * kaiten) + nakami.y;
			mmz = rz * Mathf.Sin(Mathf.Deg2Rad * kaiten) + nakami.z;
			// 解説：求めたポジションに移動する
			transform.localPosition = new Vector3(mmx,mmy,mmz);
			// 解説：回転
			rolly += 8f;
			transform.localRotation = Quaternion.Euler(new Vector3(0f,rolly,0f));
 
			// 解説：半径が4に達したら次状態
			if(rx >= 4f) {
				rx = 4f;
				ry = 2f;
				rz = 2f;
				henka = 1f;
				 Gop0.GetComponent<MeshRenderer>().material.color = new Color(1f,0.3f,0.3f,1.0f);
				keitai = 10;
			}
			break;
 
		case 10:
			rx = 4f;
			ry -= 0.01f * henka;
			// 解説：このようにyを上に移動させていくとき上下限定も図り変化させることも同時におこなう
			if(ry < -2f || ry > 2f){
				henka *= -1f;
			}
			// rz moves opposite to ry. Starting from ry 2 and rz 2, about 400 frames later ry is
			// near -2 and rz near 6 when the flip happens, so rz swings roughly between 2 and 6.
			rz -= 0.01f * henka * -1f;
 
			// 解説：中心座標記憶
			Vector3 nakami2b = gomori.transform.position;
			// 解説：角度を進める
			kaiten += 4f;
			// 解説：極座標式で円移動する
			mmx = rx * Mathf.Cos(Mathf.Deg2Rad * kaiten) + nakami2b.x;
			mmy = ry * Mathf.Sin(Mathf.Deg2Rad * kaiten) + nakami2b.y;
			mmz = rz * Mathf.Sin(Mathf.Deg2Rad * kaiten) + nakami2b.z;
			// 解説：求めたポジションに移動する
			transform.localPosition = new Vector3(mmx,mmy,mmz);
			// 解説：回転
			rolly += 8f;
			transform.localRotation = Quaternion.Euler(new Vector3(0f,rolly,0f));
 
			// 解説：外部建物が状態40になったら奥行きを0にしてレーザー準備へ
			if(gomorikeitai == 40){
				// Depth is zeroed here so that the slot moves in state 40 run only in x and y.
				transform.localRotation = Quaternion.Euler(new Vector3(0f,0f,0f));
				transform.localPosition = new Vector3(mmx,mmy,0f);
				Gop0.GetComponent<MeshRenderer>().material.color = new Color(4f,4f,4f,1f);
				keitai = 40;
			}
			if(gomorikeitai == 50){
				transform.localRotation = Quaternion.Euler(new Vector3(0f,0f,0f));
				Gop0.GetComponent<MeshRenderer>().material.color = new Color(4f,4f,4f,1f);
				keitai = 50;
			}
			break;
 
		// 解説：右方向へ移動し，外部建物が状態52になったら初期化へ
		case 50:
			// Steps 0.3 per frame until x reaches 25, then waits for the building.
			if(nakami2.x < 25f){
				transform.localPosition += new Vector3(0.3f,0f,0f);
			}
			if(gomorikeitai == 52){
				keitai = 0;
			}
			break;
 
		}
 
		// 解説：体力ゼロならやられモード
		if(life <= 0 && keitai < 99){
			// This check runs after the switch, so state 99 runs on the next frame. The guard
			// keeps a dying arm from restarting its countdown.
			t = 0;
			keitai = 99;
		}
 
		// 解説：外部（建物）が誘爆したら自分はデストロイ
		if(gomorikeitai >= 60){
			Destroy(gameObject); 
		}
 
		// About four frames after a hit the colour returns to red, whichever colour the state had
		// set.
		if(tdame >= 1 && keitai < 100){
			tdame += 1;
			if(tdame > 4){
				audioSource.PlayOneShot (otoa);
				 Gop0.GetComponent<MeshRenderer>().material.color = new Color(1f,0.3f,0.3f,1.0f);
				tdame = 0;
			}
		}
 
 
		// 解説：敵消去指示が出たらGopは消える
		if(gamen.GetComponent<canvassc>().tekikesi){
			Destroy(gameObject);
		}
	}
 
	void OnTriggerEnter(Collider syoa){
		int layera = LayerMask.NameToLayer("syotto_a");
		int layerb = LayerMask.NameToLayer("syotto_b");
		if(syoa.gameObject.layer == layera ){
			life -= damea;
			 Gop0.GetComponent<MeshRenderer>().material.color = new Color(1f,0.8f,0.8f,1.0f);
			tdame = 1;
		}
		if(syoa.gameObject.layer == layerb ){
			life -= dameb;
			 Gop0.GetComponent<MeshRenderer>().material.color = new Color(1f,0.8f,0.8f,1.0f);
			tdame = 1;
		}
	}
 
}
