// Stand-in for the engine's input: keys, the mouse button and its position, all set by the host.
// It is not the engine.
using System.Collections.Generic;

namespace UnityEngine {

	public enum KeyCode { A, S, Escape, LeftArrow, RightArrow }

	public static class Input {
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		static bool fire1;
		public static Vector3 mousePosition;

		public static bool GetKey(KeyCode key){
			return held.Contains(key);
		}

		// True in the frame the key went down only.
		public static bool GetKeyDown(KeyCode key){
			return down.Contains(key);
		}

		public static bool GetButton(string buttonName){
			return buttonName == "Fire1" && fire1;
		}

		// Host: holds or lets go of a key; a newly held key is down in the next frame.
		public static void SetKey(KeyCode key, bool isHeld){
			if(isHeld && held.Add(key)){
				down.Add(key);
			}
			if(!isHeld){
				held.Remove(key);
			}
		}

		// Host: holds or lets go of the mouse button (Fire1) at a screen point.
		public static void SetMouse(bool isHeld, Vector3 position){
			fire1 = isHeld;
			mousePosition = position;
		}

		internal static void Clear(){
			held.Clear();
			down.Clear();
			fire1 = false;
		}
	}
}
