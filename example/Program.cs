// The game's start: a console host doing the engine's part. It registers the scene builders, loads
// scene 0 and runs frames on commands read one a line from standard input.
using System.Globalization;
using UnityEngine;

public static class Host {

	public static void Main(){
		Start();
		string line;
		while((line = System.Console.ReadLine()) != null && Command(line)){
		}
	}

	public static void Start(){
		Engine.Reset();
		Scenes.Register();
		Engine.LoadLevel(0);
	}

	// Runs one command; false once the game is over (quit, or Application.Quit).
	public static bool Command(string line){
		string[] w = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
		if(w.Length == 0){
			return true;
		}
		switch(w[0]){
			case "quit":
				return false;
			case "wait":
				Engine.Run(Number(w[1]));
				break;
			case "look":
				Look();
				break;
			case "click":
				Click(w);
				break;
			case "press":
				Input.SetKey(Key(w[1]), true);
				Engine.Step();
				Input.SetKey(Key(w[1]), false);
				break;
			case "hold":
				if(w[1] == "mouse"){
					Input.SetMouse(true, new Vector3(Number(w[2]), Number(w[3]), 0));
					Engine.Run(Number(w[4]));
					Input.SetMouse(false, Input.mousePosition);
				}else{
					Input.SetKey(Key(w[1]), true);
					Engine.Run(Number(w[2]));
					Input.SetKey(Key(w[1]), false);
				}
				break;
			default:
				Engine.output("unknown command: " + line + " (wait S, look, click NAME, click X Y, press KEY, hold KEY S, hold mouse X Y S, quit)");
				break;
		}
		return !Engine.quitting;
	}

	// The loaded scene, every control drawn in the last frame and each tagged object.
	static void Look(){
		Engine.output("scene " + Engine.loadedLevel);
		foreach(GUI.Control c in GUI.drawn){
			Engine.output(c.kind + " " + c.rect + " " + c.text.Replace("\n", " / "));
		}
		foreach(GameObject g in Engine.objects){
			if(g.activeSelf && g.tag != "Untagged"){
				Engine.output(g.tag + " " + g.name + " " + g.transform.position);
			}
		}
	}

	// Clicks the centre of the button last drawn with that texture name or text, or the point,
	// then runs a frame.
	static void Click(string[] w){
		float x, y;
		if(w.Length == 3 && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x) && float.TryParse(w[2], NumberStyles.Float, CultureInfo.InvariantCulture, out y)){
			Engine.Click(x, y);
		}else{
			string name = string.Join(" ", w, 1, w.Length - 1);
			GUI.Control button = GUI.drawn.FindLast(c => c.kind == "Button" && c.text == name);
			if(button == null){
				Engine.output("no button " + name);
				return;
			}
			Engine.Click(button.rect.center.x, button.rect.center.y);
		}
		Engine.Step();
	}

	static float Number(string s){
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	static KeyCode Key(string s){
		return (KeyCode)System.Enum.Parse(typeof(KeyCode), s);
	}
}
