using UnityEngine;

/// <summary>
/// The final boss's bomb: flies along nerai, the angle to the ship in degrees.
/// </summary>
public class bakudansc : MonoBehaviour {

	public float nerai;

	void Update () {
		float xss = Mathf.Cos (nerai * Mathf.PI / 180f) * 0.12f;
		float yss = Mathf.Sin (nerai * Mathf.PI / 180f) * 0.12f;
		GetComponent<Transform> ().localPosition += new Vector3 (xss, yss, 0);
	}

	void OnTriggerExit (Collider col) {
		int LayerNo = LayerMask.NameToLayer ("kabe");
		if (col.gameObject.layer == LayerNo) {
			Destroy (gameObject);
		}
	}
}
