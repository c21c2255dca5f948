using UnityEngine;

/// <summary>
/// A box with five word rows filled in order. init resets the counter and passes the main object to
/// the close button. Each addItem then fills the child at the current count. Callers should check
/// isFull before adding, since a sixth call would look for a child index beyond the rows.
/// </summary>
public class WordListBoxScript : MonoBehaviour {
  
	#region system
	private int numberOfItem;
	
	public MenuButtonScript closeButton;
	public GameObject mainObject;
	
	public WordListBoxScript(){}
	#endregion system
	
	#region methods
	
	public void init(GameObject mainObjectInput)
	{
		numberOfItem = 0;
		mainObject = mainObjectInput;
		closeButton.setMain(mainObject);
	}
	
	public bool isFull()
	{
		if(numberOfItem < 5){
			return false;
		}
		return true;
	}
	
	public void addItem(StudyWord studyWordInput)
	{
		// Rows are filled top-down by child index. After init, new items overwrite existing rows
		// from index 0.
		transform.GetChild(numberOfItem).GetComponent<WordLineScript>().setTexts(studyWordInput.getKorean(),  mainObject);
		numberOfItem++;	
	}
	#endregion methods
}
