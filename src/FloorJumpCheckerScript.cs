/*
 * Watches the player's feet and reports landings to the parent object through SendMessage. setMode
 * picks the collider: an edge collider in normal and game-map modes, a circle collider in writing
 * mode. Landing on a floor, word box or floating block sends refreshJump, while touching a writing
 * dot sends onDotCollision with that dot. setMode must be called before contacts are read, because
 * mode starts at 0 and the trigger handler branches on it.
 */
using UnityEngine;

public class FloorJumpCheckerScript : MonoBehaviour {

	private const string REFRESH_JUMP = "refreshJump";
	private const string ON_DOT_COLLISION = "onDotCollision";
	private int mode;

	/// <summary>
	/// Turns one collider on and the other off, so only one shape ever detects contacts.
	/// </summary>
	public void setMode(int modeInput)
	{
		mode = modeInput;
		if(mode == PangPlayerScript.MODE_NORMAL || mode == PangPlayerScript.MODE_GAME_MAP)
		{
			GetComponent<CircleCollider2D>().enabled= false;
			GetComponent<EdgeCollider2D>().enabled = true;
		}
		else
		{
			GetComponent<CircleCollider2D>().enabled= true;
			GetComponent<EdgeCollider2D>().enabled = false;
		}
	}

	//only for writying
	public bool isColliderOn()
	{
		return GetComponent<CircleCollider2D>().enabled;
	}

	/// <summary>
	/// Outside writing mode this does nothing, so the edge collider stays on.
	/// </summary>
	public void setCollision(bool isOn) {
		if(mode == PangPlayerScript.MODE_WRITING) {
			GetComponent<CircleCollider2D>().enabled = isOn;
		}
	}

	void OnTriggerEnter2D(Collider2D other) {
		if(mode == PangPlayerScript.MODE_NORMAL || mode == PangPlayerScript.MODE_GAME_MAP)
		{
			if(other.CompareTag(GameInfo.TAG_WORD_GAME_FLOOR)||other.CompareTag(GameInfo.TAG_WORD_GAME_WORD_BOX) || other.CompareTag(GameInfo.TAG_SENTENCE_GAME_FLOATING_BLOCK)) {
				// DontRequireReceiver means the message is dropped without error if the parent has
				// no refreshJump method.
				transform.parent.SendMessage(REFRESH_JUMP, SendMessageOptions.DontRequireReceiver);
			}
		}
		else if(mode == PangPlayerScript.MODE_WRITING)
		{
			if(other.GetComponent<WritingDotScript>()!=null)
			{
				transform.parent.SendMessage(ON_DOT_COLLISION, other.GetComponent<WritingDotScript>(), SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
