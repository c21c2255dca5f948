using UnityEngine;

/// <summary>
/// One word row in the list. setTexts shows the word on the right-hand child's first child and
/// keeps it. When pressed, the stored word is sent to the main object as "onWordPressed". setTexts
/// must run before any press, or the message carries null.
/// </summary>
public class WordLineScript : MenuButtonScript {

	#region system-override
	
	private const string ON_WORD_PRESSED = "onWordPressed";
	private const int CHILD_LEFT = 0;
	private const int CHILD_RIGHT = 1;
	
	private string koreanWord;
	
	
	public WordLineScript(){}
	#endregion system
	#region methods
	public void setTexts(string right, GameObject mainObjectInput)
	{
		transform.GetChild(CHILD_RIGHT).GetChild(0).GetComponent<TextMesh>().text = right;
		koreanWord = right;
		setMain(mainObjectInput);
	}
	
	protected override void onButtonPressed()
	{
		base.onButtonPressed();
		mainObject.SendMessage(ON_WORD_PRESSED, koreanWord);
		
	}
	#endregion methods
}
