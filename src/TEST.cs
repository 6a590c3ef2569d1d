/*
 * Every 60th frame spawns a honooX shot here at speed 0.18, alternating kaku between 120 and -120.
 */
using UnityEngine;
 
public class TEST : MonoBehaviour {
	public GameObject honoox;
	int hi = 1;
	int ta;

 
	void Start () {
 
	}
 
	// Update is called once per frame
	void Update () {
 
		ta += 1;
 
		if (ta % 60 == 0){
			GameObject hidama = (GameObject)Instantiate(honoox,transform.position,Quaternion.identity);
			hidama.GetComponent<honooX>().speed = 0.18f;
			hidama.GetComponent<honooX>().kaku = 120 * hi;
			hi *= -1;
		}
	}
}
