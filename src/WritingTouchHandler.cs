/*
 * Runs the writing scene: it reads one finger or the mouse, lets the player follow the pointer
 * while pressed, and draws the stroke with the LineRenderer. Update only records pointer state in
 * flags, and FixedUpdate consumes them, so a press, its moves and its release are handled on
 * physics ticks. Dot, line and letter clears arrive from WritingJamoScript through the public
 * callbacks, which update the cookie bar. On release, a stroke that cleared no line resets the
 * current line. The buttons move between the session's letters, and the speak button plays their
 * audio.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(LineRenderer))]
public class WritingTouchHandler : MonoBehaviour {

    public const string ON_PLAYER_REACHED_TO_DOT = "onPlayerReachedToDot";

    private const int NUMBER_OF_STAGES = 5;

    private const float PLAYER_POINT_X_SCENE2 = -4.8f;
    private const float PLAYER_POINT_Y_SCENE2 = -4.2f;

    public WritingKoreanControllerScript writingController;
    public PangPlayerScript player;
    public JamoStudyController controller;
    public CookieStatusBarScript cookieBar;
    public TextScript pageNumber;

    public GameObject buttonRight;

    private LineRenderer lineRenderer;

    /// <summary>
    /// Read once when the component is created. Input is read only on Android, iPhone and the
    /// Windows and OSX editors.
    /// </summary>
    private RuntimePlatform platform = Application.platform;

    /// <summary>
    /// Number of stroke points already passed to the LineRenderer.
    /// </summary>
    private int drawLineCounter = 0;

    /// <summary>
    /// These flags are set in Update and cleared in FixedUpdate, so a press or release is handled
    /// on the next physics tick.
    /// </summary>
    private bool isPressed = false;
    private bool isPositionMoved = false;
    private bool isUnpressed = false;

    private Vector2 currentPosition;
    private List<Vector2> points;
    private List<int> currentWritings;
    private int currentJamoIndex;

    private bool onTouching = false;
    /// <summary>
    /// True from a line clear until the finger is lifted. WritingJamoScript ignores dots while it
    /// is set.
    /// </summary>
    private bool isLineFinished = false;
    /// <summary>
    /// Set when the letter's last line is cleared. While it is set, presses neither begin nor
    /// finish a writing on the player.
    /// </summary>
    private bool isKoreanFinished = false;

    private StudyAudioPlayer studyAudioPlayer;

    void Start()
    {
        init();
    }

    void init()
    {
        studyAudioPlayer = GetComponent<StudyAudioPlayer>();

        points = new List<Vector2>();
        currentJamoIndex = 0;

        isPressed = false;
        isUnpressed = false;

        drawLineCounter = 0;

        lineRenderer = GetComponent<LineRenderer>();
        lineRenderer.SetWidth(0.4f, 0.4f);

        // Order matters: the letter list must exist before removeLine clears it, and removeLine
        // runs before setKorean so that only the first letter is active.
        currentWritings = controller.getCurrentWritings();

        cookieBar.initBar(currentWritings.Count);

        // add audio files
        foreach (Study s in controller.getStageStudies())
        {
            studyAudioPlayer.addAudio(WorldData.getInstance().getStudyIndex(s));
        }

        writingController.initCurrentStudies(currentWritings);
        removeLine();

        setKorean(currentJamoIndex);
    }

    // set player's position to the current dot
    private void setPlayerPositionToCurrentDot()
    {
        // Stops any path the player is following and places it on the next dot. The player stays
        // where it is when no dot remains.
        player.stopFollowingPath();
        Debug.Log("STOP FOLLOWING PATH");
        WritingDotScript dot = writingController.getCurrentDot();

        if (dot != null)
        {
            Vector3 dotPosition = dot.transform.position;

            player.transform.position = new Vector3(dotPosition.x, dotPosition.y, player.transform.position.z);
        }
    }
    
	// Update is called once per frame
	void Update () {
        if (platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer)
        {
            if (Input.touchCount > 0)
            {
                int touchCount = 0;
                // Only the first touch is used, and other fingers are ignored.
                foreach (Touch touch in Input.touches)
                {
                    if (touchCount == 0)
                    {
                        setPosition(touch.position);

                        if (touch.phase == TouchPhase.Began)
                        {
                            onPressed();
                        }
                        else if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
                        {
                            onUnpressed();
                        }
                        else
                        {
                            onMove();
                        }
                    }
                    touchCount++;
                }
            }
        }
        else if (platform == RuntimePlatform.WindowsEditor || platform == RuntimePlatform.OSXEditor)
        {
            setPosition(Input.mousePosition);

            if (Input.GetMouseButtonDown(0))
            {
                onPressed();
            }
            else if (Input.GetMouseButtonUp(0))
            {
                onUnpressed();
            }
            else
            {
                onMove();
            }
        }
    }

    void FixedUpdate()
    {
        // A new press starts an empty stroke.
        if (isPressed)
        {
            Debug.Log("isPressed : " + isPressed);
            isPressed = false;
            resetLineDrawers();
            onTouching = true;

            if (!isKoreanFinished)
            {
                player.onWritingBegin();
            }
        }
        if (onTouching)
        {
            // Each changed position becomes a stroke point and moves the player there.
            if (isPositionMoved)
            {
                isPositionMoved = false;
                points.Add(currentPosition);
                movePlayer(currentPosition);
            }

            // At most one new vertex is drawn per tick, so after a fast move the line catches up
            // over the following ticks.
            if (points.Count > 0)
            {
                drawLastLineByLineRenderer(points);
            }

            // On release the stroke is judged, unless the letter is already finished. A release
            // with no stroke in progress is simply dropped.
            if (isUnpressed)
            {
                isUnpressed = false;
                onTouching = false;
                if (!isKoreanFinished)
                {
                    player.onWritingFinish();
                    onMovementFinished();
                }
            }
        }
        else
        {
            if (isUnpressed)
            {
                isUnpressed = false;
            }
        }
    }

    void movePlayer(Vector2 positionToMove)
    {
        player.transform.position = new Vector3(positionToMove.x, positionToMove.y, player.transform.position.z);
    }

    void setPosition(Vector3 positionInput)
    {
        Vector3 position = Camera.main.ScreenToWorldPoint(positionInput);
        Vector2 position2D = new Vector2(position.x, position.y);

        // isPositionMoved is true only when the world position has changed, so a still finger adds
        // no duplicate points.
        isPositionMoved = !position2D.Equals(currentPosition);
        if (isPositionMoved) currentPosition = position2D;
    }

    private void onPressed()
    {
        isPressed = true;
    }

    private void onUnpressed()
    {
        isUnpressed = true;
    }

    private void onMove()
    { }


    void resetLineDrawers()
    {
        points.Clear();
        drawLineCounter = 0;
    }

    // When the NEXT button pressed
    private void onNextButtonPressed()
    {
        // Moves on only when cookieBar.isFinished() returns true.
        if (cookieBar.isFinished())
        {
            currentJamoIndex = currentJamoIndex + 1;
            removeLine();
            setKorean(currentJamoIndex);
            isKoreanFinished = false;
        }
    }

    // When the PREVIOUS button pressed
    private void onPreviousButtonPressed()
    {
        currentJamoIndex -= 1;
        // Going back from the first letter leaves for scene 2, with the index held at 0.
        if (currentJamoIndex < 0)
        {
            currentJamoIndex = 0;
            controller.goToScene2();
        }
        else
        {
            removeLine();
            setKorean(currentJamoIndex);
        }
    }

    private void setKorean(int koreanNumberInput)
    {
        int dotCount = writingController.setCurrentKorean(koreanNumberInput);
        // The cookie bar gets the letter's active dot count. The page label is 1-based, so index 0
        // of 3 letters shows "1/3".
        cookieBar.setCookies(dotCount);

        pageNumber.setText((koreanNumberInput + 1) + "/" + currentWritings.Count);
        setPlayerPositionToCurrentDot();

        // A letter with no active dots, or an index past the list, gives 0, so the next button is
        // shown at once.
        if (dotCount == 0)
        {
            buttonRight.SetActive(true);
        }
        else
        {
            buttonRight.SetActive(false);
        }
    }

    private void removeLine()
    {
        writingController.removeKorean();
        lineRenderer.SetVertexCount(0);
    }

    private void drawLastLineByLineRenderer(List<Vector2> pointsInput)
    {
        // With 3 points and a counter of 1, the vertex count becomes 3 and point 1 is written at
        // vertex 1.
        if (pointsInput.Count > drawLineCounter)
        {
            lineRenderer.SetVertexCount(pointsInput.Count);
            lineRenderer.SetPosition(drawLineCounter, pointsInput[drawLineCounter]);
            drawLineCounter++;
        }
    }

    private void onWritingFail()
    {
        // After a failed stroke, the current line's dots come back, the cookie bar is partly reset
        // and the player returns to the line's first dot.
        writingController.resetCurrentDotsInKorean();
        cookieBar.semiResetCookies();

        WritingDotScript dot = writingController.getCurrentDot();

        if (dot != null)
        {
            Vector3 dotPosition = dot.transform.position;

            player.transform.position = new Vector3(dotPosition.x, dotPosition.y, player.transform.position.z);
        }
    }

    public bool IsLineFinished
    {
        get { return isLineFinished; }
    }

    public void onLineCleared()
    {
        Debug.Log("LineCleared");
        cookieBar.onEaten();
        cookieBar.onPartFinished();
        // Blocks further dots until release, when onMovementFinished moves the player to the next
        // line's first dot.
        isLineFinished = true;
    }

    public void onDotCleared()
    {
        Debug.Log("DotCleared");
        cookieBar.onEaten();
    }

    public void onKoreanCleared()
    {
        Debug.Log("KoreanCleared");
        isKoreanFinished = true;
        cookieBar.onEaten();
        // If onCharacterClear returns true, the controller's onClear runs; otherwise the next
        // button appears.
        if (cookieBar.onCharacterClear())
        {
            controller.onClear();
        }
        else
        {
            buttonRight.SetActive(true);
        }
    }

    private void onMovementFinished()
    {
        // A stroke succeeds only if it cleared a line; otherwise the line restarts.
        if (isLineFinished)
        {
            setPlayerPositionToCurrentDot();
            isLineFinished = false;
        }
        else
        {
            onWritingFail();
        }
    }

    void onSpeakPressed()
    {
        switch (controller.getStudyKind())
        {
            case JamoStudyController.STUDY_KIND_CONSONANT:
                        studyAudioPlayer.playAudio(currentJamoIndex);
                break;
            case JamoStudyController.STUDY_KIND_VOWEL:
                        studyAudioPlayer.playAudio(currentJamoIndex);
                break;
            case JamoStudyController.STUDY_KIND_PATCHIM:
                // Stage numbers 22, 24 and 26 play a fixed audio index instead of the letter's own
                // index.
                switch (WorldData.getInstance().CurrentStageNumberInGameMap)
                {
                    case (22):
                        studyAudioPlayer.playAudio(0);
                        break;
                    case (24):
                        studyAudioPlayer.playAudio(1);
                        break;
                    case (26):
                        studyAudioPlayer.playAudio(1);
                        break;
                    default:
                        studyAudioPlayer.playAudio(currentJamoIndex);
                        break;
                }
                break;
        }
    }
}
