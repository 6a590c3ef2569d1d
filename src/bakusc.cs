/*
 * Counts frames: at siroT it sets siro's patan to 11 and enables its sound, and at kieT destroys
 * itself.
 */
using UnityEngine;

public class bakusc : MonoBehaviour {
	public int siroT;
	public int kieT;
	GameObject siro;
	int t;

	
	void Start () {
		siro = GameObject.Find ("siro");
	}
	
	void Update () {
		t += 1;
		if(t == siroT){
			siro.GetComponent<sirosc>().patan = 11;		//シロに白フラッシュするコマンド
			GetComponent<AudioSource>().enabled = true;		//音
		}
		if(t >= kieT){
			Destroy(gameObject);		//消滅
		}
	}
}
