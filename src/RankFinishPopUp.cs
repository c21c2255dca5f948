using UnityEngine;

/// <summary>
/// Score summary pop-up that fills four text fields from the caller's numbers. Its press override
/// does nothing.
/// </summary>
public class RankFinishPopUp : PopUpBackgroundButtonScript {

	public TextScript normalScoreText;
	public TextScript comboScoreText;
	public TextScript difficultyText;
	public TextScript totalScoreText;
	
	protected override void onButtonPressed()
	{
	}
	
	public void setScoreTexts(int normalScoreInput, int comboScoreInput, int difficultyInput, int totalScoreInput)
	{
		normalScoreText.setText(normalScoreInput.ToString());
		comboScoreText.setText(comboScoreInput.ToString());
		// The difficulty is shown as a multiplier, so 3 becomes "x 3".
		difficultyText.setText("x "+difficultyInput.ToString());
		totalScoreText.setText(totalScoreInput.ToString());
	}
}
