/*
 * Reports a lecture's height as the world-space height of its text mesh's rendered bounds.
 */
using UnityEngine;

public class LectureScript : MonoBehaviour {

	public TextMesh studyScript;

    public float getHeight()
    {
        return studyScript.GetComponent<MeshRenderer>().bounds.size.y;
    }
}
