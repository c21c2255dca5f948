/*
 * Base class for a sprite button that finds presses by turning touch or mouse screen positions
 * into world points and checking the 2D collider under them. Update gathers input each frame. On
 * iOS and Android it walks every touch by phase; in the Windows or macOS editor it treats mouse
 * button 0 as one touch with a fixed id. A hit only sets a pending flag. FixedUpdate then calls
 * checkInput, which fires the subclass's press handler and click sound, and later its release
 * handler when the pressing id ends. Direction buttons also get positions while the press is held.
 */
using UnityEngine;

public abstract class JALVETRAButton : MonoBehaviour
{
    private const string CLICK_SOUND = "Audio/SE/SE_Select_Menu";
    /// <summary>
    /// Id given to mouse input so it passes the same id checks that touches do.
    /// </summary>
    const int SUDO_TOUCH_ID = 8888;

    public bool isDirectionButton;

    public AudioClip clickSound;
    public AudioSource audioSource;

    /// <summary>
    /// isPressed and isUnpressed are set from Update and consumed in checkInput; isPressWorked
    /// marks that a press was delivered, so a release is only reported after one.
    /// </summary>
    bool isPressed;
    bool isUnpressed;
    /// <summary>
    /// Finger id of the touch that pressed this button; releases and moves from other ids are
    /// ignored.
    /// </summary>
    int touchedId;
    bool isPressWorked;

    /// <summary>
    /// Read once when the component is created; on platforms other than the four checked in Update,
    /// no input is handled.
    /// </summary>
    RuntimePlatform platform = Application.platform;

    protected Vector2 touchedPosition;
    protected Vector2 pressedPosition;

    void Start()
    {
        init();
    }

    void Update()
    {
        if (platform == RuntimePlatform.IPhonePlayer
            || platform == RuntimePlatform.Android)
        {
            if (Input.touchCount > 0)
            {
                foreach (Touch touch in Input.touches)
                {
                    if (touch.phase == TouchPhase.Began)
                    {
                        checkTouch(touch);
                    }
                    else if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
                    {
                        unTouch(touch);
                    }
                    else
                    {
                        checkMovement(touch);
                    }
                }
            }
        }
        else if (platform == RuntimePlatform.WindowsEditor
            || platform == RuntimePlatform.OSXEditor)
        {
            // Every frame without a mouse down or up counts as movement, so direction buttons
            // follow the cursor while it is held.
            if (Input.GetMouseButtonDown(0))
            {
                checkTouch(Input.mousePosition, SUDO_TOUCH_ID);
            }
            else if (Input.GetMouseButtonUp(0))
            {
                unTouch(SUDO_TOUCH_ID);
            }
            else
            {
                checkMovement(Input.mousePosition, SUDO_TOUCH_ID);
            }
        }
    }

    void FixedUpdate()
    {
        checkInput();
    }

    /// <summary>
    /// Each flag is cleared before its handler runs. A pending press is handled before a pending
    /// release, so both fire in that order within one call.
    /// </summary>
    protected void checkInput()
    {
        if (isPressed)
        {
            isPressed = false;
            onButtonPressed();
            isPressWorked = true;

            playClickSound();
        }
        if (isUnpressed)
        {
            isUnpressed = false;
            onButtonUnpressed();
        }
    }

    void unTouch(int touchId)
    {
        // If the touch ends before FixedUpdate has delivered the press, isPressWorked is still
        // false and this release is ignored.
        if (isPressWorked && touchId == touchedId)
        {
            isUnpressed = true;
            isPressWorked = false;
        }
    }

    Vector2 getTouchedPosition(Vector3 positionInput)
    {
        // Only x and y are kept, matching the 2D physics query in checkTouch.
        Vector3 result = Camera.main.ScreenToWorldPoint(positionInput);
        return new Vector2(result.x, result.y);
    }

    void unTouch(Touch touch)
    {
        unTouch(touch.fingerId);
    }

    void checkMovement(Touch touch)
    {
        checkMovement(touch.position, touch.fingerId);
    }

    void checkMovement(Vector2 positionInput, int touchId)
    {
        // touchedPosition is updated for any moving touch, including ones that did not press this
        // button.
        touchedPosition = getTouchedPosition(positionInput);

        if (isDirectionButton && (touchId == touchedId) && isPressWorked)
        {
            onDirectionButtonMoved(touchedPosition);
        }
    }

    void checkTouch(Touch touch)
    {
        checkTouch(touch.position, touch.fingerId);
    }

    void checkTouch(Vector2 positionInput, int touchId)
    {
        touchedPosition = getTouchedPosition(positionInput);

        // OverlapPoint yields a single collider, so if another collider at that point is returned,
        // this button is not pressed.
        Collider2D collider2d = Physics2D.OverlapPoint(touchedPosition);
        if (collider2d != null && collider2d.gameObject == gameObject)
        {
            this.isPressed = true;
            this.touchedId = touchId;
            // Keeps the start point so subclasses can compare it with later touchedPosition
            // values.
            this.pressedPosition = touchedPosition;
        }
    }

    private void playClickSound()
    {
        if (clickSound == null)
        {
            return;
        }
        else if (audioSource != null)
        {
            audioSource.PlayOneShot(clickSound);
        }
        else
        {
            // Without an audioSource the click plays at the world origin.
            AudioSource.PlayClipAtPoint(clickSound, new Vector3(0, 0, 0), 1.0f);
        }
    }

    /// <summary>
    /// Called from Start, before any input is processed.
    /// </summary>
    protected abstract void init();

    protected abstract void onDirectionButtonMoved(Vector2 positionInput);
    protected abstract void onButtonUnpressed();
    protected abstract void onButtonPressed();
}
