/*
 * Shows one character on a TextMesh, launches it upward in a random direction, and can recolour it
 * with either of two inspector colours.
 */
using UnityEngine;

public class FallingCharacterBlockScript : MonoBehaviour {
	private const float DEGREE_MIN_DEFAULT = -40;
	private const float DEGREE_MAX_DEFAULT = 40;
	public Color colorJaum;
	public Color colorMoum;

	public void init (char ch, int characterNumber, int wordLength) {
		GetComponent<TextMesh>().text = ch.ToString();
		// The 80-degree fan is split into wordLength equal slices, so wordLength must be positive;
		// with 4 letters each slice is 20 degrees and character 1 gets -20 to 0 degrees.
		float rangeOfDegree = (DEGREE_MAX_DEFAULT-DEGREE_MIN_DEFAULT)/wordLength;
		float degree = Mathf.Deg2Rad*Random.Range(DEGREE_MIN_DEFAULT + rangeOfDegree *characterNumber , DEGREE_MIN_DEFAULT +rangeOfDegree*(characterNumber+1));
		// Adding 1 to the cosine keeps the vertical part between about 1.77 and 2 across this
		// range, so every block is pushed upward.
		Vector2 direction = new Vector2 (Mathf.Sin(degree), Mathf.Cos(degree)+1);
		float force = Random.Range(340,360);
		GetComponent<Rigidbody2D>().AddForce(direction*force);
	}

	public void setJaum()
	{
		GetComponent<TextMesh>().color = colorJaum;
	}
	public void setMoum()
	{
		GetComponent<TextMesh>().color = colorMoum;
	}
}
