// Stand-in for the engine's audio: silent clips, and sources that write one line each time they play.
// It is not the engine.
using System.Globalization;

namespace UnityEngine {

	// A silent placeholder with a name and a length in seconds.
	public class AudioClip : Object {
		public float length;

		public AudioClip(string name, float length){
			this.name = name;
			this.length = length;
		}
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public bool loop;
		public bool playOnAwake;
		public float volume = 1;
		public float pan;
		public float pitch = 1;
		public float maxDistance = 500;
		public float dopplerLevel = 1;
		private bool playing;
		private double startedAt;

		// Playing ends after the clip's length unless it loops.
		public bool isPlaying { get { return playing && (loop || Engine.now - startedAt < clip.length); } }

		// Writes the clip and the volume heard.
		public void Play(){
			playing = true;
			startedAt = Engine.now;
			Debug.Log("sound " + clip.name + " " + (volume * AudioListener.volume).ToString("0.##", CultureInfo.InvariantCulture));
		}

		public void Stop(){
			playing = false;
		}
	}
}
