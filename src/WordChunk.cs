using UnityEngine;
using System.Text;

/// <summary>
/// Holds one word; ToString returns that word unchanged.
/// </summary>
public class WordChunk {
	
	protected string originalWord;
	
	protected internal WordChunk(string inputWord)
	{
		originalWord = inputWord;
	}
	
	public override string ToString()
	{
		StringBuilder builder = new StringBuilder();
		builder.Append(originalWord);
		
		return builder.ToString();
	}
}
