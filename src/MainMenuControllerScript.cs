/*
 * Main menu controller. init loads the jamo matching table from the assigned text asset, hides the
 * save tester, test button and test text, and marks WorldData as a correct play. The start handler
 * opens the world map, and setSavePopUp toggles the tester's visibility.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MainMenuControllerScript : MainScript {

    private const string REWARD_FIRST_LAUNCH = "first_launch";

    public SceneChangeButton sceneChanger;
    private Dictionary<String, bool> itemsAffordability;
    public TextAsset hangulParsingAsset;
    public TextMesh testText;
    public MenuButtonScript testButton;
    public SaveTestSCript tester;

    void onStartButtonPressed()
    {
        sceneChanger.goToWorldMap();
    }
    
    protected override void init()
    {
        JamoMatching.init(hangulParsingAsset);
        initTester();

        // JamoStudyController checks this flag; only without it does that controller use its
        // inspector-chosen study kind.
        WorldData.getInstance().setCorrectPlay();
    }

    private void initTester()
    {
        tester.gameObject.SetActive(false);
        testButton.gameObject.SetActive(false);
        testText.gameObject.SetActive(false);
    }

    private void setSavePopUp()
    {
        if (tester.gameObject.activeInHierarchy)
        {
            tester.gameObject.SetActive(false);
        }
        else
        {
            tester.gameObject.SetActive(true);
        }
    }

    private void goToMain()
    {
        sceneChanger.goToMain();
    }
}
