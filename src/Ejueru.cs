/*
 * Drives a jewel pickup that slides and spins until the player or an option touches it. It then
 * plays a fanfare, adds 1000 score, hides the jewel and its particles, jumps to the player and
 * floats its bonus text upward, destroying itself after 80 frames.
 */
using UnityEngine;
 
public class Ejueru : MonoBehaviour {
	public GameObject jueru;
	public GameObject itemmoji;
	public AudioClip otoa;
	GameObject gamen;
	GameObject bloomjiki;
	float kasoku;
	int patan;
	int t;

 
	AudioSource audioSource;
 
	void Start () {
		audioSource = gameObject.GetComponent<AudioSource> ();
		// 解説：自機gameObjectを見つける。
		bloomjiki = GameObject.Find("bloomjiki(Clone)");
		gamen = GameObject.Find("gamen");
	}
 
	// Update is called once per frame
	void Update () {
		switch(patan){
		case 0:
			kasoku -= 0.008f;
			// With kasoku falling 0.008 per frame, the step turns negative on frame 9 (0.07 −
			// 0.072), after which it speeds leftward.
			transform.Translate(0.07f + kasoku,0f,0f);
			jueru.transform.Rotate(0f,0f,10f);
			// 解説：画面左端を越えたら消える。
			Vector3 pos = transform.position;
			if(pos.x < -10){
				Destroy(gameObject);
			}
			break;
 
		case 1:
			transform.Translate(0f,0.04f,0f);
			t += 1;
			// 解説：ボーナスのテキストを非表示
			if(t == 40){
				itemmoji.GetComponent<MeshRenderer>().enabled = false;
			}
			// 解説：一定時間後に破壊
			if(t > 80){
				Destroy(gameObject); 
			}
			break;
 
		}
 
	}
 
	void OnTriggerEnter (Collider col) {
		// 解説：自機とオプションのどちらが触れても取得扱い
		int layerjiki = LayerMask.NameToLayer ("jiki");
		int layerop = LayerMask.NameToLayer ("op");
		if(col.gameObject.layer == layerjiki || col.gameObject.layer == layerop){
 
			// 解説：ファンファーレ
			audioSource.PlayOneShot (otoa);
			gamen.GetComponent<canvassc>().score += 1000;
 
			// Disabling the collider keeps a later touch during the rise from scoring again.
			GetComponent<BoxCollider>().enabled = false;
			itemmoji.GetComponent<MeshRenderer>().enabled = true;
			// 解説：表示オブジェクトを非表示にして自機の位置へ移動する。
			jueru.GetComponent<MeshRenderer>().enabled =false;
			jueru.GetComponent<ParticleSystem>().enableEmission = false;
 
			GetComponent<Transform>().localPosition =bloomjiki.GetComponent<Transform>().localPosition;
			transform.Translate(0f,0f,0.5f);
 
			patan = 1;
		}
	}
}
