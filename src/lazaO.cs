using UnityEngine;

/// <summary>
/// The final boss's laser shot: turned to nerai, the angle to the ship in degrees, and flies that way.
/// </summary>
public class lazaO : MonoBehaviour {

	public float nerai;

	void Start () {
		GetComponent<Transform> ().localRotation = Quaternion.Euler (new Vector3 (0f, 0f, nerai));
	}

	void Update () {
		transform.Translate (0.4f, 0f, 0f);
	}

	void OnTriggerExit (Collider col) {
		int LayerNo = LayerMask.NameToLayer ("kabe");
		if (col.gameObject.layer == LayerNo) {
			Destroy (gameObject);
		}
	}
}
