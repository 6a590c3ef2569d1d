/*
 * Plays a one-shot effect chosen by setting patan from outside: either a bloom flash on kamera
 * that fades out, or this mesh fading in to opaque black. Bloom ramps end in case 200, which
 * switches both effects off, while fades end at 0 and leave the black mesh showing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public class sirosc : MonoBehaviour {
	public int patan;
	float Alpha = 1f;
	float akarusa = 1f;
	GameObject kamera;

	// Use this for initialization
	void Start () {
		// Found once by name, and every bloom case needs it to carry a BloomAndFlares component.
		kamera = GameObject.Find("kamera");
	}
	
	// Update is called once per frame
	void Update () {
		switch(patan){
			case 1:
				akarusa = 0f;
				kamera.GetComponent<BloomAndFlares>().enabled = true;
				kamera.GetComponent<BloomAndFlares>().bloomThreshold = 0.01f;
				patan = 2;
				break;
				
			case 2:
				// At 0.015 per frame the threshold climbs from 0.01 past 1 in about 67 frames,
				// while case 12 takes about 200.
				akarusa += 0.015f;
				kamera.GetComponent<BloomAndFlares>().bloomThreshold = 0.01f + akarusa;
				if(akarusa >= 1f) {
					patan = 200;
				}
				break;
				
			case 11:
				akarusa = 0f;
				kamera.GetComponent<BloomAndFlares>().enabled = true;
				kamera.GetComponent<BloomAndFlares>().bloomThreshold = 0.01f;
				patan = 12;
				break;
				
			case 12:
				akarusa += 0.005f;
				kamera.GetComponent<BloomAndFlares>().bloomThreshold = 0.01f + akarusa;
				if(akarusa >= 1f) {
					patan = 200;
				}
				break;
		
			case 111:
				Alpha = 0f;
				GetComponent<MeshRenderer>().enabled = true;
				patan = 112;
				break;
			
			case 112:
				// At 0.01 per frame this fade lasts about 100 frames, and case 122's 0.04 steps
				// take about 25.
				Alpha += 0.01f;
				GetComponent<MeshRenderer>().material.color = new Color(0f,0f,0f,Alpha);
				if(Alpha >= 1f) {
					Alpha = 1f;
					patan = 0;
				}
				break;
				
			case 121:
				Alpha = 0f;
				GetComponent<MeshRenderer>().enabled = true;
				patan = 122;
				break;
			
			case 122:
				Alpha += 0.04f;
				GetComponent<MeshRenderer>().material.color = new Color(0f,0f,0f,Alpha);
				if(Alpha >= 1f) {
					Alpha = 1f;
					patan = 0;
				}
				break;
				
			case 200:
				GetComponent<MeshRenderer>().enabled = false;
				kamera.GetComponent<BloomAndFlares>().enabled = false;
				Alpha = 1f;
				akarusa = 1f;
				patan = 0;
				break;
		}
	}
}
