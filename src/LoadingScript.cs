/*
 * Shows a Loading box, and one second after Start loads the build index stored under currentLevel.
 */
using UnityEngine;

public class LoadingScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Invoke("NextScene", 1);
	}

	void NextScene(){
		int level = PlayerPrefs.GetInt("currentLevel");
		
		Application.LoadLevel(level);
	}	
	
	void OnGUI(){
		GUI.skin.box.fontSize = 22;
		GUI.Box(new Rect(10, 55, 140, 40), "Loading...");
	}
}
