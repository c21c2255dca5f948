/*
 * Fills a two-column row by writing each string into the Text on the first child of the left and
 * right children.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIWordLineScript : MonoBehaviour
{
    private const int CHILD_LEFT = 0;
    private const int CHILD_RIGHT = 1;
    public void setTexts(string left, string right)
    {
        transform.GetChild(CHILD_LEFT).GetChild(0).GetComponent<Text>().text = left;
        transform.GetChild(CHILD_RIGHT).GetChild(0).GetComponent<Text>().text = right;
    }
}
