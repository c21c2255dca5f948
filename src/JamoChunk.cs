/*
 * Wraps one JamoMatching and renders it as text. ToString gives the original jamo, then " : ",
 * then the matching jamos joined by "+", as in "X : a+b+c".
 */
using UnityEngine;
using System.Text;

public class JamoChunk {
	
	protected JamoMatching matching;
	
	protected internal JamoChunk(JamoMatching matchingInput)
	{
		matching = matchingInput;
	}
	
	
	public JamoMatching Matching
	{
		get {
			return matching;
		}
	}
	
	
	public override string ToString()
	{
		StringBuilder stringBuilder = new StringBuilder();
		stringBuilder.Append(matching.OriginalJamo).Append(" : ");
		
		int index = 0;
		// The counter puts a "+" between items but not after the last one.
		foreach (char jamo in matching.MatchingJamos) {
		    stringBuilder.Append(jamo);
			index++;
			
			if(index < matching.MatchingJamos.Length)
				stringBuilder.Append("+");
		}
		
		return stringBuilder.ToString();
	}
}
