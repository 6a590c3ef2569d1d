/*
 * Moves the object vertically by the mode in patan, each step covering a fixed fraction of the
 * distance to a target height, and returns patan to 0 once a threshold short of that target is
 * crossed.
 */
using UnityEngine;

public class biruzensc : MonoBehaviour {
	public int patan;

	
	void Start () {
	}
	
	void Update () {
		Vector3 pos = transform.position;
		switch(patan){
			case 0:
				break;
			case 10:	//ビル上昇
				// From y = -20 the first step is (-3.5 + 20) / 60 = 0.275; the threshold -4 lies
				// before -3.5, so the target itself is never reached.
				GetComponent<Transform>().localPosition += new Vector3(0, (-3.5f - pos.y) / 60f, 0f);
				if(pos.y > -4f)  {
					patan = 0;
				}
				break;
			case 20:	//ビル下降
				GetComponent<Transform>().localPosition += new Vector3(0, (-21f - pos.y) / 60f, 0f);
				if(pos.y < -20f)  {
					patan = 0;
				}
				break;
			case 30:	//ビル大下降
				GetComponent<Transform>().localPosition += new Vector3(0, (-13f - pos.y) / 30f, 0f);
				if(pos.y < -12f)  {
					patan = 0;
				}
				break;
			case 40:	//ビル大上昇
				GetComponent<Transform>().localPosition += new Vector3(0, (-7.5f - pos.y) / 30f, 0f);
				if(pos.y > -8f)  {
					patan = 0;
				}
				break;
			case 50:	//ビル降り気味
				GetComponent<Transform>().localPosition += new Vector3(0, (-11.5f - pos.y) / 30f, 0f);
				if(pos.y > -12f)  {
					patan = 0;
				}
				break;
			case 100:	//強制オセロ
				GetComponent<Transform>().localPosition = new Vector3(0f , -20f, 10f);
				patan = 0;
				break;
		}
	}
}
