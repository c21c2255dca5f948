/*
 * Spawns one falling block per character of a string by cloning a template, placing each at and
 * under this object with its index and the string length.
 */
using UnityEngine;

public class StringSpreaderScript : MonoBehaviour {

	public FallingCharacterBlockScript fallingCharacterBlockScriptObject; 

	public void spreadCharacters(string stringInput){
		int size = stringInput.Length;
		int i = 0;
		foreach (char character in stringInput) {
			FallingCharacterBlockScript nthBlock = Instantiate (fallingCharacterBlockScriptObject.gameObject).GetComponent<FallingCharacterBlockScript> (); 
			nthBlock.transform.position = this.transform.position;
			nthBlock.transform.SetParent (this.transform);
			nthBlock.init (character,i,size);
			// Index 0 and 2 call setJaum; 1 and 3 call setMoum.
			if (i % 2 == 0) {
				nthBlock.setJaum ();
			} else {
				nthBlock.setMoum ();
			}
			i++; 
		}

	}
}
