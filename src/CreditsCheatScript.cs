/*
 * Draws an invisible 50 by 50 button in the top-left corner, and from the 21st press onward each
 * press sets the four level prefs and "noads" to 1.
 */
using UnityEngine;

public class CreditsCheatScript : MonoBehaviour {

	private int count;

	private void Start(){
		count=0;
	}

	private void OnGUI() {
		GUI.backgroundColor = Color.clear;
		if(GUI.Button(new Rect(0,0,50,50),string.Empty)){
			count++;
			if(count>20){
	    		PlayerPrefs.SetInt("level01",1);
        		PlayerPrefs.SetInt("level02",1);
        		PlayerPrefs.SetInt("level03",1);
        		PlayerPrefs.SetInt("level04",1);
				PlayerPrefs.SetInt("noads",1);
			}
		}
	}
}
