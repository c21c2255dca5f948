/*
 * Menu screen controller. setMenu hides every direct child of this object and then shows the
 * objects that make up one menu, so a menu object is hidden by later switches only if it is a
 * direct child. Handlers reached by message name move between menus. The G and S handlers set game
 * or study mode and open the sub menu. The hangul handler opens the date menu in study mode. The
 * pet handler flips between the pet view and the main menu by moving the main camera and swapping
 * the music clip.
 */
using UnityEngine;

public class MenusScript : MainScript
{
    /// <summary>
    /// Menu ids passed to setMenu; the hangul, word and sentence ids double as the values stored in
    /// currentStudy.
    /// </summary>
    private const int MENU_MAIN = 0;
    private const int MENU_HANGUL = 1;
    private const int MENU_WORD = 2;
    private const int MENU_SENTENCE = 3;
    private const int MENU_DATE = 4;
    private const int MENU_SUB = 5;
    private const int MENU_PET = 6;

    /// <summary>
    /// Mode chosen from the main menu. modeKind starts at 0, the study mode, until onGPressed or
    /// onSPressed runs.
    /// </summary>
    private const int MODE_STUDY = 0;
    private const int MODE_GAME = 1;

    public GameObject mainMenu;
    public GameObject subMenu;
    public GameObject petSide;
    public GameObject hangulMenu;
    public GameObject wordMenu;
    public GameObject sentenceMenu;
    public GameObject titleText;
    public GameObject semiTitle;
    public GameObject exitButton;
    public GameObject menuBackground;
    public AudioSource audioSource;
    public AudioClip audioMenu;
    public AudioClip audioPet;

    public GameObject dateMenu;
    public GameObject kpopButton;
    public TextMesh dateText;

    public SceneChangeButton sceneChangeButton;

    private bool isPetScreen;
    private int modeKind;
    /// <summary>
    /// The last study menu opened, hangul by default; it selects the label on the date menu.
    /// </summary>
    private int currentStudy = MENU_HANGUL;

    protected override void init() {
        setMenu(MENU_MAIN);
    }

    private void setMenu(int menuNumber) {
        // Hides all direct children first, so only what the chosen case enables stays visible. An
        // id that matches no case leaves every child hidden.
        for (int i = 0; i < this.transform.childCount; i++)
        {
            GameObject child = this.transform.GetChild(i).gameObject;
            child.SetActive(false);
        }

        switch (menuNumber) {
            case MENU_MAIN:
                titleText.SetActive(true);
                mainMenu.SetActive(true);
                menuBackground.SetActive(true);
                break;
            case MENU_SUB:
                titleText.SetActive(true);
                subMenu.SetActive(true);
                menuBackground.SetActive(true);
                exitButton.SetActive(true);
                // The only place modeKind affects what is shown: game mode hides kpopButton and
                // study mode shows it.
                if (modeKind == MODE_GAME) {
                    kpopButton.SetActive(false);
                } else {
                    kpopButton.SetActive(true);
                }
                break;
            case MENU_HANGUL:
                semiTitle.SetActive(true);
                semiTitle.GetComponent<TextMesh>().text = "HANGUL";
                hangulMenu.SetActive(true);
                // Recording the study menu here lets a later switch to the date menu show the
                // matching label.
                currentStudy = menuNumber;
                exitButton.SetActive(true);
                menuBackground.SetActive(true);
                break;
            case MENU_WORD:
                semiTitle.SetActive(true);
                semiTitle.GetComponent<TextMesh>().text = "WORD";
                wordMenu.SetActive(true);
                currentStudy = menuNumber;
                exitButton.SetActive(true);
                menuBackground.SetActive(true);
                break;
            case MENU_SENTENCE:
                semiTitle.SetActive(true);
                semiTitle.GetComponent<TextMesh>().text = "SENTENCE";
                sentenceMenu.SetActive(true);
                currentStudy = menuNumber;
                exitButton.SetActive(true);
                menuBackground.SetActive(true);
                break;
            case MENU_DATE:
                dateMenu.SetActive(true);
                // Labels the date menu after currentStudy; for example, after onHangulPressed it
                // reads HANGUL.
                switch (currentStudy) {
                    case MENU_HANGUL:
                        dateText.text = "HANGUL";
                        break;
                    case MENU_WORD:
                        dateText.text = "WORD";
                        break;
                    case MENU_SENTENCE:
                        dateText.text = "SENTENCE";
                        break;
                }
                exitButton.SetActive(true);
                menuBackground.SetActive(true);
                break;
            case MENU_PET:
                // Only the pet side is enabled; the title, background and exit button stay hidden.
                petSide.SetActive(true);
                break;
        }
    }

    void onHangulPressed() {
        // In game mode, the hangul button does nothing. In study mode, it records hangul and opens
        // the date menu.
        if (modeKind == MODE_GAME) {
        } else if (modeKind == MODE_STUDY) {
            currentStudy = MENU_HANGUL;
            setMenu(MENU_DATE);
        }
    }
    void onWordPressed() {
    }
    void onSentencePressed() {
    }
    void onKpopPressed() {
    }

    void onStudyPressed() {
        // Opens the date menu for whatever currentStudy already holds.
        setMenu(MENU_DATE);
    }

    void onDay1Pressed() {
    }

    void onTheOtherDayPressed() {
        Debug.Log("onTheOtherDayPressed");
    }

    void onGPressed() {
        modeKind = MODE_GAME;
        setMenu(MENU_SUB);
    }

    void onSPressed() {
        modeKind = MODE_STUDY;
        setMenu(MENU_SUB);
    }

    void onPetPressed() {
        // isPetScreen starts false, so the first call switches to the pet view, and each call
        // flips the view. The pet view puts the camera 20 units right of the menu, keeps z at -10
        // in both views, and plays the pet clip at full volume instead of the menu clip at 0.7.
        if (isPetScreen)
        {
            isPetScreen = false;
            Camera.main.transform.position = new Vector3(0, 0, -10);
            audioSource.clip = audioMenu;
            audioSource.volume = 0.7f;
            audioSource.Play();
            setMenu(MENU_MAIN);
        }
        else
        {
            isPetScreen = true;
            Camera.main.transform.position = new Vector3(20, 0, -10);
            audioSource.clip = audioPet;
            audioSource.volume = 1f;
            audioSource.Play();
			setMenu(MENU_PET);
        }
    }

    void toMainMenu() {
        setMenu(MENU_MAIN);
    }

    void changeSound() {
        
    }
}
