/*
 * Fills one leaderboard row with rank, name, score, and a badge icon with its level. A
 * JALVETRAScore can be passed directly; its rank, score and badge are unpacked into the second
 * overload.
 */
using UnityEngine;

public class ScoreLineScript : MonoBehaviour {
	#region system
	public TextScript rankingText;
	public TextScript nameText;
	public TextScript scoreText;
	public SpriteRenderer iconSpriteRenderer;
	public TextScript levelText;
	
	public Sprite[] rankIcons;
	
	private int ranking;
	private string userName;
	private long score;
	private int badgeNum;
	#endregion system
	#region methods
	public ScoreLineScript(){}
	
	public void setScoreLine(JALVETRAScore jalvetraScore, string nameInput)
	{
		setScoreLine(jalvetraScore.Rank, nameInput, jalvetraScore.Score, jalvetraScore.BadgeNumber);
	}
	
	public void setScoreLine(int rankingInput, string nameInput, long scoreInput, int badgeNumInput)
	{
		Debug.Log("Rank: "+rankingInput+"  name: "+nameInput+"  score: "+scoreInput+"   badgeNum: "+badgeNumInput);
		ranking = rankingInput;
		userName= nameInput;
		score = scoreInput;
		// The badge wraps around the icon array, so rankIcons must not be empty. With 5 icons,
		// badge 7 becomes index 2 and shows level "3".
		badgeNum = badgeNumInput % rankIcons.Length;
		
		levelText.setText((badgeNum+1).ToString());
		
		Debug.Log("Rank: "+ranking+"  name: "+userName+"  score: "+score+"   badgeNum: "+badgeNum);
		
		// Rank and name are written straight to the TextMesh, while the score goes through
		// setText.
		rankingText.GetComponent<TextMesh>().text = ""+ranking;
		Debug.Log("UserName: "+nameText.GetComponent<TextMesh>().text+"     --   "+userName);
		nameText.GetComponent<TextMesh>().text = userName;
		scoreText.setText(""+score);
		
		iconSpriteRenderer.sprite = rankIcons[badgeNum];
	}
	#endregion methods
}
