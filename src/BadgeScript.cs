/*
 * Shows one badge with its level label and draws it as locked, next to unlock, or unlocked.
 * setBadge must run before setBadgeState, because the locked state replaces the sprite that
 * setBadge assigned.
 */
using UnityEngine;

public class BadgeScript : MonoBehaviour {
    public const int STATE_LOCKED = 0;
    public const int STATE_LOCKED_BUT_NEXT = 1;
    public const int STATE_UNLOCKED = 2;

    private const string RANK_TEXT = "Lv. ";

    public Sprite question;
    public Sprite badgeNull;
    public SpriteRenderer badgeImage;
    public SpriteRenderer questionImage;

    public TextScript text;

    public void setBadge(Sprite spriteInput, int badgeIndexInput) {
        badgeImage.sprite = spriteInput;
        // Labels are one-based, so index 0 reads "Lv. 1".
        text.setText (RANK_TEXT + (badgeIndexInput + 1).ToString());
    }

    /// <summary>
    /// An unknown state changes nothing, and the unlocked case only hides the question mark,
    /// keeping the sprite from setBadge.
    /// </summary>
    public void setBadgeState(int stateInput) {
        switch (stateInput) {
        case STATE_LOCKED:
            questionImage.sprite = question;
            badgeImage.sprite = badgeNull;
            break;
        case STATE_LOCKED_BUT_NEXT:
            questionImage.sprite = question;
            badgeImage.color = Color.gray;
            break;
        case STATE_UNLOCKED:
            questionImage.gameObject.SetActive(false);
            break;
        }
    }
}
