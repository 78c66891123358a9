using UnityEngine;

public class HUDTitleScreen : MonoBehaviour {

	public Texture2D logo;
	public Texture2D startgame;
	public Texture2D tutorial;
	public Texture2D options;
	public Texture2D credits;
	private float total;
	private AudioDirectorScript audioDirector;

	private float buttonScale = 0.01f;
	private float startgameGrow = 0;
	private float tutorialGrow = 0;
	private float optionsGrow = 0;
	private float creditsGrow = 0;

	void Awake(){
		audioDirector = AudioDirectorScript.GetScript();
	}
	// Update is called once per frame
	void Update () {
	}

	void OnGUI(){

		float logoWidth = Screen.width*0.8f;
		float buttonLeft = (logoWidth/2);
		float logoHeight = (logoWidth * 0.17f);
		GUI.backgroundColor = Color.clear;
		// The logo height is 0.17 of its width, so at 1000 pixels wide the logo is 800x136.
		GUI.Box(new Rect((Screen.width/2)-(logoWidth/2), 0, logoWidth, logoHeight), logo);

		buttonLeft = 0;

		float top = (Screen.height * 0.8f);
		float paddingScaleX = Screen.width * 0.01f;
		bool measuring = true;

		// The scale is worked out only once, on the first OnGUI call, and is kept in total for the
		// rest of the screen's life.
		if(total!=0){
			measuring = false;
		}

		// Grows the scale in 0.01 steps until the three buttons plus their padding fill 90% of the
		// screen width. buttonScale ends at the value that was measured.
		while (measuring) {
			total = 0;
			total += ((startgame.width*buttonScale)+paddingScaleX);
			total += ((options.width*buttonScale)+paddingScaleX);
			total += ((credits.width*buttonScale)+paddingScaleX);

			buttonScale += 0.01f;
			if(total >= Screen.width * 0.9f){
				measuring = false;
				buttonScale -= 0.01f;
			}
		}
		float left = (Screen.width/2)-(total/2);
		top -= 60;
		if(GUI.Button(new Rect(left, top, startgame.width*(buttonScale+startgameGrow), startgame.height*(buttonScale+startgameGrow)), startgame)){
			// The Grow values enlarge the pressed button for one second as click feedback.
			startgameGrow = 0.1f;
			Invoke("DisableAllButtons",1);
			audioDirector.ignitionAudio.Play();
			Application.LoadLevel(5);
		}
		buttonLeft = left + (startgame.width*buttonScale)+paddingScaleX;
		// buttonLeft runs on as the x offset from the centred left edge.
		if(GUI.Button(new Rect(buttonLeft, top , options.width*(buttonScale+optionsGrow), options.height*(buttonScale+optionsGrow)), options)){
			optionsGrow = 0.1f;
			Invoke("DisableAllButtons",1);
			audioDirector.ignitionAudio.Play();
			Application.LoadLevel(4);
		}

		buttonLeft += (options.width*buttonScale)+paddingScaleX;
		if(GUI.Button(new Rect(buttonLeft, top, credits.width*(buttonScale+creditsGrow), credits.height*(buttonScale+creditsGrow)), credits)){
			creditsGrow = 0.1f;
			Invoke("DisableAllButtons",1);
			audioDirector.ignitionAudio.Play();
			Application.LoadLevel(2);
		}

		GUI.skin.box.fontSize = 16;
		GUI.Box(new Rect((Screen.width/2)-(300/2), Screen.height-50, 300, 50), "Lornebex - 2014 - All rights reserved.");
	}

	private void DisableAllButtons(){
		startgameGrow = 0;
		tutorialGrow = 0;
		optionsGrow = 0;
		creditsGrow = 0;


	}

}
