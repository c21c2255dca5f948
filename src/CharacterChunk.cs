using UnityEngine;
using System.Text;

/// <summary>
/// Holds one character; ToString renders it followed by a dash separator, so 'a' gives "a - ".
/// </summary>
public class CharacterChunk {
	
	protected char originalCharacter;
	
	internal CharacterChunk(char inputCharacter)
	{
		originalCharacter = inputCharacter;
	}
	
	public override string ToString()
	{
		StringBuilder stringBuilder = new StringBuilder();
				stringBuilder.Append(originalCharacter + " - ");
		return stringBuilder.ToString();
	}
}
