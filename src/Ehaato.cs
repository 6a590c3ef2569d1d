/*
 * Drives a heart pickup that slides and spins until the player or an option touches it. Based on
 * the life count in canvassc, it then gives score or an extra life, hides the heart and its
 * particles, jumps to the player and floats its bonus text upward for 80 frames before destroying
 * itself.
 */
using UnityEngine;
 
public class Ehaato : MonoBehaviour {
	public GameObject haato;
	public GameObject itemmoji;
	public Texture moji02;
	public AudioClip otoa;
	public AudioClip otob;
	GameObject gamen;
	GameObject bloomjiki;
	float kasoku;
	int life;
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
			kasoku -= 0.005f;
			// kasoku drops 0.005 per frame, so the step 0.07 + kasoku reaches zero after 14 frames
			// and then grows leftward, carrying the heart off the left edge.
			transform.Translate(0.07f + kasoku,0f,0f);
			haato.transform.Rotate(0f,0f,10f);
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
 
			// This value is read before any gain. A life of exactly 0 matches none of the branches
			// below and only shows the text.
			life = gamen.GetComponent<canvassc>().life;
 
				// 解説：ファンファーレ
			if(life >= 10){
				audioSource.PlayOneShot (otoa);
				gamen.GetComponent<canvassc>().score += 1000;
			} 
			// 解説：残機アップtexture変更
			if(life > 0 && life < 10) {
				audioSource.PlayOneShot (otob);
				gamen.GetComponent<canvassc>().life += 1;
				itemmoji.GetComponent<MeshRenderer>().material.mainTexture = moji02;
			}
 
			// Destroy takes effect at the end of the frame, so the pickup steps below still run.
			if(life < 0){
				Destroy(gameObject);
			}
 
			GetComponent<BoxCollider>().enabled = false;
			itemmoji.GetComponent<MeshRenderer>().enabled = true;
			// 解説：表示オブジェクトを非表示にして自機の位置へ移動する。
			haato.GetComponent<MeshRenderer>().enabled =false;
			GetComponent<ParticleSystem>().enableEmission = false;
			haato.GetComponent<ParticleSystem>().enableEmission = false;
 
			GetComponent<Transform>().localPosition =bloomjiki.GetComponent<Transform>().localPosition;
			transform.Translate(0f,0f,0.5f);
 
			patan = 1;
		}
	}
}
