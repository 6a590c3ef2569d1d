/*
 * Runs a shootable enemy. Hits from the two shot layers lower its life and tint its body pink, and
 * Update restores white a few frames later. At zero life a two-step state change darkens it, adds
 * 1000 score, spawns three timed explosions and then an item, and destroys it. Leaving a
 * kabe-layer trigger also destroys it.
 */
using UnityEngine;
using UnityEngine.UI;
 
public class A_ZAKOkihon : MonoBehaviour {
	public GameObject T_kurage_cube;
	public GameObject baku;
	public GameObject item;
	public int life;
	public AudioClip otoa;
	GameObject gamen;
	GameObject bloomjiki;
	/// <summary>
	/// State value: 0 while alive, 99 for the single frame that applies the death setup, and 100
	/// during the explosion countdown.
	/// </summary>
	int keitai;
	int t;
	/// <summary>
	/// Hit-flash timer: 0 when idle, set to 1 by a hit, then counted up in Update until the tint is
	/// restored once it passes 4.
	/// </summary>
	int tdame;

 
	int damea = 3;
	int dameb = 2;
	AudioSource audioSource;
 
	void Start () {
		audioSource = gameObject.GetComponent<AudioSource> ();
		gamen = GameObject.Find("gamen");
		bloomjiki = GameObject.Find("bloomjiki(Clone)");
	}
 
	// Update is called once per frame
	void Update () {
		switch(keitai){
		case 99:
			// 解説：コライダーを解除
			GetComponent<BoxCollider>().enabled = false;
 
			// 解説：黒色
			T_kurage_cube.GetComponent<SkinnedMeshRenderer>().material.color = new Color(0.01f,0.01f,0.01f,1.0f);
			// 解説：得点プラス
			gamen.GetComponent<canvassc>().score += 1000;
 
			keitai = 100;
			break;
 
		case 100:
			t += 1;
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
				Instantiate(item,transform.position,Quaternion.identity);
				Destroy(gameObject);
			}
			break;	
		}
 
		// 解説：体力ゼロならやられモード
		if(life <= 0 && keitai < 99){
			// This check runs after the switch, so state 99 is handled on the next frame. The
			// keitai < 99 guard stops later hits from resetting t.
			t = 0;
			keitai = 99;
		}
 
		// The pink tint lasts about four frames. Once in state 100 this block is skipped, so a
		// late flash cannot undo the black.
		if(tdame >= 1 && keitai < 100){
			tdame += 1;
			if(tdame > 4){
				audioSource.PlayOneShot (otoa);
				T_kurage_cube.GetComponent<SkinnedMeshRenderer>().material.color = new Color(1f,1f,1f,1.0f);
				tdame = 0;
			}
		}
 
	}
 
	void OnTriggerEnter(Collider syoa){
		int layera = LayerMask.NameToLayer("syotto_a");
		int layerb = LayerMask.NameToLayer("syotto_b");
		if(syoa.gameObject.layer == layera ){
			life -= damea;
			T_kurage_cube.GetComponent<SkinnedMeshRenderer>().material.color = new Color(1f,0.75f,0.75f,1.0f);
			tdame = 1;
		}
		if(syoa.gameObject.layer == layerb ){
			life -= dameb;
			T_kurage_cube.GetComponent<SkinnedMeshRenderer>().material.color = new Color(1f,0.75f,0.75f,1.0f);
			tdame = 1;
		}
	}
 
	void OnTriggerExit (Collider col) {
		// 解説：レイヤー名は"kabe"
		int kabe = LayerMask.NameToLayer ("kabe");
		if(col.gameObject.layer == kabe){
			Destroy(gameObject);
		}
	}
}
