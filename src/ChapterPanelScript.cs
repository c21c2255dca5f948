using UnityEngine;

/// <summary>
/// Panel of the daily lesson screen showing the lesson's stage: its title and English script.
/// </summary>
public class ChapterPanelScript : MonoBehaviour
{
    public TextScript titleText;
    public TextScript scriptText;

    public void setTexts(Stage stageInput)
    {
        titleText.setText(stageInput.StageTitle);
        scriptText.setText(stageInput.EnglishScript);
    }
}
