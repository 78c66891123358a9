using UnityEngine;

public class HUDTitleScreen : MonoBehaviour {

	public Texture2D logo;
	public Texture2D startgame;
	public Texture2D tutorial;
	public Texture2D options;
	public Texture2D credits;
	private float total;
	private AudioDirectorScript audioDirector;

	private float paddlingSize = 0.01f;
	private float B1 = 0;
	private float B2 = 0;
	private float B3 = 0;
	private float B4 = 0;

	void Awake(){
		audioDirector = AudioDirectorScript.GetScript();
	}
	// Update is called once per frame
	void Update () {
	}

	void OnGUI(){

		float logoWidth = Screen.width*0.8f;
		float logoHeight = (logoWidth/2);
		float logoTop = (logoWidth * 0.17f);
		GUI.backgroundColor = Color.clear;
		// The logo height is 0.17 of its width, so at 1000 pixels wide the logo is 800x136.
		GUI.Box(new Rect((Screen.width/2)-(logoWidth/2), 0, logoWidth, logoTop), logo);

		logoHeight = 0;

		float top = (Screen.height * 0.8f);
		float paddingScaleX = Screen.width * 0.01f;
		bool flag = true;

		// The scale is worked out only once, on the first OnGUI call, and is kept in total for the
		// rest of the screen's life.
		if(total!=0){
			flag = false;
		}

		// Grows the scale in 0.01 steps until the three buttons plus their padding fill 90% of the
		// screen width. paddlingSize ends at the value that was measured.
		while (flag) {
			total = 0;
			total += ((startgame.width*paddlingSize)+paddingScaleX);
			total += ((options.width*paddlingSize)+paddingScaleX);
			total += ((credits.width*paddlingSize)+paddingScaleX);

			paddlingSize += 0.01f;
			if(total >= Screen.width * 0.9f){
				flag = false;
				paddlingSize -= 0.01f;
			}
		}
		float left = (Screen.width/2)-(total/2);
		top -= 60;
		if(GUI.Button(new Rect(left, top, startgame.width*(paddlingSize+B1), startgame.height*(paddlingSize+B1)), startgame)){
			// The B values enlarge the pressed button for one second as click feedback.
			B1 = 0.1f;
			Invoke("DisableAllButtons",1);
			audioDirector.ignitionAudio.Play();
			Application.LoadLevel(5);
		}
		logoHeight = left + (startgame.width*paddlingSize)+paddingScaleX;
		// logoHeight is reused here as a running x offset from the centred left edge.
		if(GUI.Button(new Rect(logoHeight, top , options.width*(paddlingSize+B3), options.height*(paddlingSize+B3)), options)){
			B3 = 0.1f;
			Invoke("DisableAllButtons",1);
			audioDirector.ignitionAudio.Play();
			Application.LoadLevel(4);
		}

		logoHeight += (options.width*paddlingSize)+paddingScaleX;
		if(GUI.Button(new Rect(logoHeight, top, credits.width*(paddlingSize+B4), credits.height*(paddlingSize+B4)), credits)){
			B4 = 0.1f;
			Invoke("DisableAllButtons",1);
			audioDirector.ignitionAudio.Play();
			Application.LoadLevel(2);
		}

		GUI.skin.box.fontSize = 16;
		GUI.Box(new Rect((Screen.width/2)-(300/2), Screen.height-50, 300, 50), "Lornebex - 2014 - All rights reserved.");
	}

	private void DisableAllButtons(){
		B1 = 0;
		B2 = 0;
		B3 = 0;
		B4 = 0;


	}

}
