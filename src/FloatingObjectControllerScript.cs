/*
 * On start, spawns copies of the cloud prefab; the random count of 2 to 4 is then overwritten, so
 * exactly one is made.
 */
using UnityEngine;

public class FloatingObjectControllerScript : MonoBehaviour {

	public GameObject cloud;
	// Use this for initialization
	void Start () {
		int numberOfCloud = Random.Range(2,5);
		numberOfCloud = 1;
		for(int i = 0; i < numberOfCloud; i++)
		{
			Instantiate(cloud);
		}
	}
}
