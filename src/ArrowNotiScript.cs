using UnityEngine;

/// <summary>
/// Component whose Start and Update are empty; it adds no behaviour.
/// </summary>
public class ArrowNotiScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
