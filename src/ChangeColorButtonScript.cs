/*
 * When pressed, tells the linked player to turn black if kind is 0 or yellow if kind is 1; any
 * other kind does nothing.
 */
using UnityEngine;

public class ChangeColorButtonScript : TextNonDirectionPressButton {
	private const int BLACK = 0;
	private const int YELLOW = 1;
	public PangPlayerScript player;
	public int kind;
	protected override void onButtonPressed() {
		if(kind == BLACK)
		{
			player.setBlack();
		}
		if(kind == YELLOW)
		{
			player.setYellow();
		}
	}
}
