using UnityEngine;

/// <summary>
/// Empty behaviour, with no per-frame logic.
/// </summary>
public class teki_gOPsc : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
