using UnityEngine;

public class MoumStudyTopScript : MonoBehaviour {

    public MoumListScript moumList;
    public JamoStudyController controller;
    public TextMesh title;

    // Use this for initialization
	void Start () {
        // Needs the controller's stage to be set by its init before this Start runs.
        title.text = controller.getCurrentTitle();
        moumList.setMoumList(string.Concat(controller.getCurrentJamoStrings().ToArray()));
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public int getKind() {
        return controller.getStudyKind();
    }
}
