// Stand-in for the engine's physics: rigid bodies of mass 1 moved by their velocity, gravity,
// box colliders and the enter messages between them. It is not the engine.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public enum ForceMode { Force, Impulse }

	public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }

	public class Rigidbody : Component {
		public Vector3 velocity;
		public bool useGravity = true;
		public RigidbodyConstraints constraints;

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force){
			// Mass is taken as 1 and Force mode scales by Time.deltaTime; Unity divides both modes
			// by the body's mass and applies Force over its fixed step.
			velocity += mode == ForceMode.Impulse ? force : force * Time.deltaTime;
		}

		// Pushes at the centre: no spin.
		public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode = ForceMode.Force){
			AddForce(force, mode);
		}
	}

	public class Collider : Component {
		/// <summary>
		/// Every collider here is a box of this size centred on its transform; in Unity only
		/// BoxCollider has a size, plus a center offset.
		/// </summary>
		public Vector3 size = Vector3.one;
		public bool isTrigger;
	}

	public class BoxCollider : Collider {
	}

	public struct ContactPoint {
		public Vector3 point;
		public Vector3 normal;
	}

	public class Collision {
		public GameObject gameObject;
		public ContactPoint[] contacts;
	}

	internal static class Physics {
		static readonly Vector3 gravity = new Vector3(0, -9.81f, 0);
		internal static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		internal static void Simulate(float dt){
			List<GameObject> live = Engine.objects.Where(g => g.active).ToList();
			foreach(GameObject g in live){
				Rigidbody body = g.rigidbody;
				if(body != null && body.constraints != RigidbodyConstraints.FreezeAll){
					if(body.useGravity){
						body.velocity += gravity * dt;
					}
					g.transform.position += body.velocity * dt;
				}
			}
			List<Collider> colliders = live.Select(g => g.GetComponent<Collider>()).Where(c => c != null).ToList();
			HashSet<Collider> present = new HashSet<Collider>(colliders);
			touching.RemoveWhere(p => !present.Contains(p.Item1) || !present.Contains(p.Item2));
			for(int i = 0; i < colliders.Count; i++){
				for(int j = i + 1; j < colliders.Count; j++){
					Collider a = colliders[i];
					Collider b = colliders[j];
					if(a.rigidbody == null && b.rigidbody == null){
						continue;
					}
					if(!Overlap(a, b)){
						// Parting only forgets the pair; unlike Unity, no OnCollisionExit,
						// OnTriggerExit or Stay messages are ever sent.
						touching.Remove((a, b));
						continue;
					}
					Rest(a, b);
					Rest(b, a);
					if(touching.Add((a, b))){
						Enter(a, b);
					}
				}
			}
		}

		// Touching counts as overlapping.
		static bool Overlap(Collider a, Collider b){
			Vector3 d = a.transform.position - b.transform.position;
			Vector3 s = (a.size + b.size) / 2;
			// The boxes ignore the transform's rotation and scale, both of which Unity's
			// BoxCollider applies.
			return System.Math.Abs(d.x) <= s.x + 1e-3f && System.Math.Abs(d.y) <= s.y + 1e-3f && System.Math.Abs(d.z) <= s.z + 1e-3f;
		}

		// A body that sinks into a static solid collider from above is set on its top.
		static void Rest(Collider body, Collider ground){
			Rigidbody r = body.rigidbody;
			if(r == null || ground.rigidbody != null || body.isTrigger || ground.isTrigger || r.constraints == RigidbodyConstraints.FreezeAll){
				return;
			}
			Vector3 p = body.transform.position;
			float top = ground.transform.position.y + ground.size.y / 2;
			if(p.y > top - ground.size.y && p.y - body.size.y / 2 < top){
				p.y = top + body.size.y / 2;
				body.transform.position = p;
				if(r.velocity.y < 0){
					r.velocity.y = 0;
				}
			}
		}

		static void Enter(Collider a, Collider b){
			if(a.isTrigger || b.isTrigger){
				Send(a, "OnTriggerEnter", b);
				Send(b, "OnTriggerEnter", a);
				return;
			}
			// The contact is the middle of the overlap; the normal lies on the axis of least overlap.
			Vector3 pa = a.transform.position;
			Vector3 pb = b.transform.position;
			Vector3 ha = a.size / 2;
			Vector3 hb = b.size / 2;
			float[] lo = { System.Math.Max(pa.x - ha.x, pb.x - hb.x), System.Math.Max(pa.y - ha.y, pb.y - hb.y), System.Math.Max(pa.z - ha.z, pb.z - hb.z) };
			float[] hi = { System.Math.Min(pa.x + ha.x, pb.x + hb.x), System.Math.Min(pa.y + ha.y, pb.y + hb.y), System.Math.Min(pa.z + ha.z, pb.z + hb.z) };
			Vector3 point = new Vector3((lo[0] + hi[0]) / 2, (lo[1] + hi[1]) / 2, (lo[2] + hi[2]) / 2);
			int axis = 0;
			for(int k = 1; k < 3; k++){
				if(hi[k] - lo[k] < hi[axis] - lo[axis]){
					axis = k;
				}
			}
			float[] d = { pa.x - pb.x, pa.y - pb.y, pa.z - pb.z };
			float[] n = new float[3];
			n[axis] = d[axis] < 0 ? -1 : 1;
			Vector3 normal = new Vector3(n[0], n[1], n[2]);
			Send(a, "OnCollisionEnter", new Collision { gameObject = b.gameObject, contacts = new[] { new ContactPoint { point = point, normal = normal } } });
			Send(b, "OnCollisionEnter", new Collision { gameObject = a.gameObject, contacts = new[] { new ContactPoint { point = point, normal = -normal } } });
		}

		static void Send(Collider to, string message, object argument){
			foreach(MonoBehaviour m in to.GetComponents<MonoBehaviour>()){
				m.Send(message, argument);
			}
		}
	}
}
