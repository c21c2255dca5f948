/*
 * Builds a grid of badges on start, one per sprite, and locks or unlocks each against the user's
 * saved badge level. Start calls init, which calls setBadges; each new badge gets its sprite and
 * level label through BadgeScript before its state is set.
 */
using UnityEngine;
using System.Collections.Generic;

public class BadgeListHolderScript : MonoBehaviour {
    private const float HORIZONTAL_GAP = 2.5f;
    private const float VERTICAL_GAP = 3.5f;


    public BadgeScript badgePrefab;
    public Sprite[] sprites;

    private List<BadgeScript> badges;

	// Use this for initialization
	void Start () {
        init ();	
	}

    //initital setting
    private void init() {
        setBadges ();
    }
    private void setBadges() {
        badges = new List<BadgeScript> ();
        int currentBadge = UserDataScript.getUserData ().getBadgeLevel ();
        for (int i = 0; i < sprites.Length; i++) {
            GameObject newBadge = GameObject.Instantiate (badgePrefab.gameObject);
            newBadge.transform.SetParent(this.transform);
            BadgeScript newBadgeScript = newBadge.GetComponent<BadgeScript> ();
            badges.Add (newBadgeScript);
            newBadgeScript.setBadge (sprites [i], i);
            // With a badge level of 3, badges 0 to 3 are unlocked, badge 4 is marked as the next
            // one and badges from 5 on stay locked.
            if (i <= currentBadge) {
                newBadgeScript.setBadgeState (BadgeScript.STATE_UNLOCKED);
            } else if (i == currentBadge + 1) {
                newBadgeScript.setBadgeState (BadgeScript.STATE_LOCKED_BUT_NEXT);
            } else {
                newBadgeScript.setBadgeState (BadgeScript.STATE_LOCKED);
            }
            // Six badges per row: badge 7 sits in column 1, row 1, so x = 2.5 * (-2.5 + 1) = -3.75
            // and y = 2 - 3.5 = -1.5, while the prefab's z is kept.
            int xValue = i % 6;
            int yValue = i / 6;
            newBadge.transform.position = new Vector3 (HORIZONTAL_GAP * (-2.5f + xValue), 2f-VERTICAL_GAP * yValue, newBadge.transform.position.z);
        }
    }
}
