using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game through the console host and drives it with the host's commands, as a user
// would; keeps every line printed, and fails on a script's error.
public class Play {
	public readonly List<string> lines = new List<string>();

	public Play(){
		Engine.output = line => {
			Assert.False(line.StartsWith("error"), line);
			lines.Add(line);
		};
		Host.Start();
	}

	public int Scene { get { return Engine.loadedLevel; } }

	// Runs the commands; false once the game has ended.
	public bool Do(params string[] commands){
		bool running = true;
		foreach(string command in commands){
			running = Host.Command(command);
		}
		return running;
	}

	public int Count(string line){
		return lines.Count(l => l == line);
	}

	public static bool Drawn(string text){
		return GUI.drawn.Any(c => c.text == text);
	}

	public static GameObject Find(string name){
		return Engine.objects.First(g => g.name == name);
	}

	// From the logo through the title and the level select into level one.
	public PlayerController LevelOne(){
		Do("wait 4", "click startgame", "wait 0.1", "click levelOne", "wait 1.1");
		return InLevel();
	}

	// The level's player, with the spawner held back so that only the test places cars and pickups.
	public static PlayerController InLevel(){
		Find("spawner").GetComponent<MainSpawn>().secondsForNextSpawn = 1e6f;
		return Find("player").GetComponent<PlayerController>();
	}

	// Moves the object dz ahead of the player and dx beside it.
	public static GameObject Ahead(string name, float dz, float dx = 0){
		Vector3 player = Find("player").transform.position;
		GameObject g = Find(name);
		g.transform.position = new Vector3(player.x + dx, g.transform.position.y, player.z + dz);
		return g;
	}

	// A pooled car brought ahead of the player and let go, as the spawner does.
	public static GameObject Car(float dz, float dx = 0){
		GameObject car = Ahead("car0", dz, dx);
		car.rigidbody.constraints = RigidbodyConstraints.None;
		return car;
	}

	// A head-on crash with a tilt too large to recover from, then the 3 s until the scene changes.
	public void GameOver(){
		Random.InitState(2);
		Car(60);
		Do("wait 4");
	}
}
