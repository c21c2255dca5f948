/*
 * Tracks one selectable language option: setLanguageNumber shows the mark only when its number
 * matches the saved one, and a press saves that number, clears every sibling's mark, then shows
 * its own.
 */
using UnityEngine;

public class LanguageCheckerScript : MenuButtonScript {
    public SpriteRenderer checker;

    int languageNumber;

    public void setLanguageNumber(int languageInput){
        languageNumber = languageInput;

        bool isActive = UserDataScript.getUserData().loadLanguageNumber() == languageNumber;

        setChecker(isActive);
    }

	override protected void onButtonPressed () {
        UserDataScript.getUserData().saveLanguageNumber(languageNumber);
        // The clearing loop also hides this checker, so it must run before the mark is shown
        // again.
        setCheckboxesNone();

        checker.gameObject.SetActive(true);
        Debug.Log("button pressed: " + languageNumber);
    }

    public void setChecker(bool isActive){
        checker.gameObject.SetActive(isActive);
    }

    // seta todos os outros checker pra off, chamado quando esse checker marca ON
    private void setCheckboxesNone(){
        for (int index = 0; index < transform.parent.childCount; index ++) {
            transform.parent.GetChild(index).GetComponent<LanguageCheckerScript>().setChecker(false);
        }
    }
}
