// The host's scene builders, in place of the engine's scene files: each creates only the objects,
// components, tags and field values that the scripts of that scene look up or read, with blank
// placeholder textures and silent placeholder clips named after what the scripts call them.
using UnityEngine;

public static class Scenes {

	/// <summary>
	/// Keys are the level indices that Engine.LoadLevel and Application.LoadLevel take; an index
	/// left out here loads an empty scene, since LoadLevel builds nothing when it finds no builder.
	/// </summary>
	public static void Register(){
		Engine.scenes[0] = Logo;
		Engine.scenes[1] = Title;
		Engine.scenes[2] = Credits;
		// Level runs now only to make the builder; the objects are made each time index 3 loads,
		// so a reload gets fresh ones.
		Engine.scenes[3] = Level<LevelOneScript>("level01");
		Engine.scenes[4] = Options;
		Engine.scenes[5] = LevelSelect;
		// Index 6 holds just one object with its script.
		Engine.scenes[6] = () => New("loading").AddComponent<LoadingScript>();
		Engine.scenes[7] = Level<LevelTwoScript>("level02");
		Engine.scenes[8] = Level<LevelThreeScript>("level03");
		Engine.scenes[9] = Level<LevelFourScript>("level04");
		Engine.scenes[10] = Retry;
	}

	static void Logo(){
		GameObject audio = New("audioDirector", "AudioDirector");
		// In the order AudioDirectorScript reads them.
		Sound(audio, "titleScreenMusic", 60, true).playOnAwake = true;
		Sound(audio, "levelOneMusic", 60, true);
		Sound(audio, "ignitionAudio", 1);
		Sound(audio, "levelTwoMusic", 60, true);
		Sound(audio, "levelThreeMusic", 60, true);
		Sound(audio, "levelFourMusic", 60, true);
		Sound(audio, "winAudio", 2);
		audio.AddComponent<AudioDirectorScript>();
		New("adDirector", "AdDirector").AddComponent<AdDirector>().adAfterRetries = 3;
		New("logo", "Untagged", 0, 1, 0).AddComponent<LogoScript>();
	}

	static void Title(){
		HUDTitleScreen hud = New("hud").AddComponent<HUDTitleScreen>();
		hud.logo = Texture("logo", 800, 136);
		hud.startgame = Texture("startgame", 300, 100);
		hud.tutorial = Texture("tutorial", 300, 100);
		hud.options = Texture("options", 300, 100);
		hud.credits = Texture("credits", 300, 100);
		// Camera.main takes the first active object tagged MainCamera and then its Camera, so both
		// the tag given here and the component added next are needed.
		GameObject camera = New("camera", "MainCamera", 0, 5, -30);
		camera.AddComponent<Camera>();
		// The target is a bare, untagged object at the origin.
		camera.AddComponent<TitleScreenCameraScript>().Target = New("target").transform;
		New("banner").AddComponent<AdBannerScript>();
	}

	static void Credits(){
		GameObject hud = New("hud");
		hud.AddComponent<HUDCredits>().backButton = Texture("backButton", 150, 50);
		hud.AddComponent<CreditsCheatScript>();
	}

	static void Options(){
		HUDOptions hud = New("hud").AddComponent<HUDOptions>();
		hud.soundOn = Texture("soundOn", 200, 50);
		hud.soundOff = Texture("soundOff", 200, 50);
		hud.backButton = Texture("backButton", 150, 50);
		hud.reset = Texture("reset", 200, 50);
	}

	static void LevelSelect(){
		HUDLevelSelectScript hud = New("hud").AddComponent<HUDLevelSelectScript>();
		hud.selectLevel = Texture("selectLevel", 400, 50);
		hud.backButton = Texture("backButton", 150, 50);
		hud.levelOne = Texture("levelOne", 120, 120);
		hud.levelTwo = Texture("levelTwo", 120, 120);
		hud.levelThree = Texture("levelThree", 120, 120);
		hud.levelFour = Texture("levelFour", 120, 120);
	}

	static void Retry(){
		RetryScript retry = New("retry").AddComponent<RetryScript>();
		retry.backButton = Texture("backButton", 150, 50);
		retry.retryButton = Texture("retryButton", 300, 100);
	}

	// One level: the player on two road pieces 1000 long, the spawner 300 ahead of it with five
	// pooled cars parked behind, the pickups, the rocket and the scenery. A car's centre is 20
	// ahead of the player's when their boxes first touch head-on, inside PlayerController's
	// 17 to 21 crash window; the rocket flies above the player's box and into a car's.
	static System.Action Level<T>(string levelId) where T : MonoBehaviour, new() {
		return () => {
			// The player's box is 2 high at y 1.5, so its bottom is at 0.5, on the top face of the
			// roads, whose boxes are 1 high at y 0; each car, 4 high at y 2.5, rests there too.
			GameObject player = New("player", "Player", 0, 1.5f, 0);
			GameObject camera = New("camera", "MainCamera", 0, 8, -20);
			GameObject explosion = New("explosion", "Untagged", 0, -1000, 0);
			Transform[] roads = new Transform[2];
			for(int i = 0; i < 2; i++){
				// Each piece is centred on its z and 1000 long, so piece 0 spans z -500 to 500 and
				// piece 1 spans 500 to 1500, meeting end to end.
				GameObject road = New("road" + i, "Road", 0, 0, 1000 * i);
				Box(road, 100, 1, 1000);
				road.AddComponent<RoadScript>().player = player.transform;
				roads[i] = road.transform;
			}

			PlayerController controller = player.AddComponent<PlayerController>();
			controller.speed = 1;
			// The same -15 to 15 sideways range is given to the spawner's minX and maxX below.
			controller.minX = -15;
			controller.maxX = 15;
			controller.maxY = 5;
			// In the order PlayerController.Awake reads them.
			Sound(player, "accelerateAudio", 1, true);
			foreach(string clip in new[] { "crashHighAudio", "crashLowAudio", "yesAudio", "jumpAudio", "missileAudio", "rocketLaucherAudio", "skidAudio", "jumpActionAudio" }){
				Sound(player, clip, 1);
			}
			Body(player, true);
			Box(player, 3, 2, 20);

			// At z -40 the rocket waits behind the player, whose 20-long box spans z -10 to 10;
			// the rocket's box spans y 3 to 4, clear of the player's top at 2.5.
			GameObject rocket = New("rocket", "Rocket", 0, 3.5f, -40);
			controller.rocket = rocket;
			Body(rocket, false);
			Box(rocket, 1, 1, 4);
			rocket.AddComponent<RocketScript>().player = player.transform;

			camera.AddComponent<Camera>();
			Sound(camera, "dialogAudio", 1);
			HUDScript hud = camera.AddComponent<HUDScript>();
			hud.star = Texture("star", 32, 32);
			hud.rocketButton = Texture("rocketButton", 120, 120);
			hud.jumpButton = Texture("jumpButton", 120, 120);
			hud.quitButton = Texture("quitButton", 150, 50);
			hud.missioncompleted = Texture("missioncompleted", 350, 50);
			hud.levelId = levelId;
			hud.player = player;
			camera.AddComponent<CameraScript>().player = player.transform;

			// The position is set before the parent, and the parent setter keeps the world
			// position, storing an offset of (0, 0, 300) from the player, so the spawner moves
			// with the player and stays 300 ahead.
			GameObject spawner = New("spawner", "Untagged", 0, 1.5f, 300);
			spawner.transform.parent = player.transform;
			MainSpawn spawn = spawner.AddComponent<MainSpawn>();
			spawn.minX = -15;
			spawn.maxX = 15;
			// Only the first road piece is handed to the spawner.
			spawn.road = roads[0];
			spawn.player = player;
			spawn.carsitems = new GameObject[5];
			for(int i = 0; i < 5; i++){
				// Cars sit at x -12, -6, 0, 6 and 12, 6 apart so their 3-wide boxes don't overlap,
				// and at z -100 their boxes span -110 to -90, behind the player's.
				GameObject car = New("car" + i, "Enemy", -12 + 6 * i, 2.5f, -100);
				Sound(car, "buzzhorn", 1);
				Sound(car, "groundAudio", 1);
				Sound(car, "explosionAudio", 2);
				Body(car, true);
				Box(car, 3, 4, 20);
				CarScript script = car.AddComponent<CarScript>();
				script.player = player.transform;
				script.explosion = explosion.transform;
				spawn.carsitems[i] = car;
			}
			// Pickups stand at x 0, 6 and -6, the same x as the middle three cars.
			GameObject star = Pickup("star", "Item", 0);
			// The shine is a separate untagged object at the origin, not a child of the pickup.
			star.AddComponent<StarScript>().starShine = New("starShine").transform;
			spawn.star = star.transform;
			GameObject arrow = Pickup("arrow", "Arrow", 6);
			arrow.AddComponent<ArrowScript>().arrowShine = New("arrowShine").transform;
			spawn.arrow = arrow.transform;
			GameObject missile = Pickup("missile", "Missile", -6);
			missile.AddComponent<MissileScript>().missileShine = New("missileShine").transform;
			spawn.missile = missile.transform;

			GameObject handler = New("audioHandler", "AudioHandler");
			Sound(handler, "carAudio", 1);
			Sound(handler, "explosionAudio", 2);
			handler.AddComponent<AudioScript>();
			New("tree0", "Untagged", -265, 0, 600).AddComponent<TreeScript>();
			New("tree1", "Untagged", 265, 0, 1200).AddComponent<TreeScript>();
			New("building0", "Untagged", -80, 0, 200).AddComponent<CityItemScript>();
			New("building1", "Untagged", 80, 0, 700).AddComponent<CityItemScript>();
			GameObject animal = New("cow", "Untagged", 40, 0, 400);
			Sound(animal, "mooAudio", 1);
			animal.AddComponent<AnimalScript>().player = player.transform;
			GameObject blimp = New("blimp", "Untagged", -200, 100, 2000);
			Body(blimp, false);
			blimp.AddComponent<BlimpScript>();
			New("sun", "Untagged", 1000, 800, 3000).AddComponent<SunScript>().target = player.transform;
			// Added last: the stub wakes components object by object in creation order, so this
			// script gets Awake after every other object of the scene has been woken in the same
			// frame.
			New("level").AddComponent<T>();
		};
	}

	// A pickup waits behind the player until the spawner brings it ahead.
	static GameObject Pickup(string name, string tag, float x){
		// Its 4-wide box is a trigger, and the pickup gets no Rigidbody.
		GameObject pickup = New(name, tag, x, 1.5f, -60);
		Box(pickup, 4, 4, 4).isTrigger = true;
		return pickup;
	}

	/// <summary>
	/// The GameObject constructor adds the object to Engine.objects, so anything made here joins
	/// the scene being built; the default Untagged tag keeps it out of the host's look listing.
	/// </summary>
	static GameObject New(string name, string tag = "Untagged", float x = 0, float y = 0, float z = 0){
		GameObject g = new GameObject(name);
		g.tag = tag;
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	/// <summary>
	/// The name is what the stub's GUI records for a texture button, so the host's click command
	/// finds the start button by the words click startgame.
	/// </summary>
	static Texture2D Texture(string name, int width, int height){
		Texture2D texture = new Texture2D(width, height);
		texture.name = name;
		return texture;
	}

	/// <summary>
	/// Each call adds another AudioSource, and GetComponents returns them in the order added, which
	/// is why callers keep the order in which the scripts read them.
	/// </summary>
	static AudioSource Sound(GameObject g, string clip, float length, bool loop = false){
		AudioSource source = g.AddComponent<AudioSource>();
		// A non-looping source stops counting as playing once its clip's length in game time has
		// passed: winAudio, 2 seconds long, plays for 100 frames of 0.02 s, while a looping one
		// plays until stopped, whatever its length.
		source.clip = new AudioClip(clip, length);
		source.loop = loop;
		return source;
	}

	static void Body(GameObject g, bool gravity){
		// Gravity is off for the rocket and the blimp, and on for the player and the cars.
		g.AddComponent<Rigidbody>().useGravity = gravity;
	}

	static BoxCollider Box(GameObject g, float x, float y, float z){
		BoxCollider box = g.AddComponent<BoxCollider>();
		box.size = new Vector3(x, y, z);
		return box;
	}
}
