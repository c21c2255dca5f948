using UnityEngine;

/// <summary>
/// Marks the word box of the word study screen (WordKoreanScript.wordBoxObject).
/// </summary>
public class WordStudyBoxScript : MonoBehaviour
{
}
