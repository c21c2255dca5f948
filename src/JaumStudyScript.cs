/*
 * When the scene starts, joins the controller's current jamo strings into one string for the
 * horizontal list and sets the title from the controller.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

public class JaumStudyScript : MonoBehaviour {


    public JaumListScript jaumListHorizontal;

    public JamoStudyController controller;
    public TextMesh title;

	// Use this for initialization
	void Start () {
        List<string> jamos = controller.getCurrentJamoStrings();

        StringBuilder sb = new StringBuilder();

        foreach (string jamo in jamos)
        {
            sb.Append(jamo);
        }

        jaumListHorizontal.setJaumListHorizontal(sb.ToString());
        title.text = controller.getCurrentTitle();
	}

}
