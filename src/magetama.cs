using UnityEngine;

/// <summary>
/// The final boss's curving shot: flies along its facing and bends downward, kk more each frame.
/// </summary>
public class magetama : MonoBehaviour {

	public float kk;
	float yss;

	void Update () {
		transform.Translate (0.12f, 0f, 0f);
		yss -= kk;
		GetComponent<Transform> ().localPosition += new Vector3 (0f, yss, 0f);
	}

	void OnTriggerExit (Collider col) {
		int LayerNo = LayerMask.NameToLayer ("kabe");
		if (col.gameObject.layer == LayerNo) {
			Destroy (gameObject);
		}
	}
}
