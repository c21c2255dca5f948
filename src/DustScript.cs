/*
 * Gives subclasses a protected method that destroys the object's own GameObject.
 */
using UnityEngine;

public class DustScript : MonoBehaviour {
	protected void destroySelf() {
		Destroy(gameObject);
	}
}
