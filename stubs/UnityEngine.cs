// A stand-in for the Unity engine: what src/ calls, and public fields for its state.
using System.Reflection;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 up => new (0, 1, 0);
		public float magnitude => MathF.Sqrt (x * x + y * y + z * z);
		public Vector3 normalized => magnitude > 0 ? this * (1 / magnitude) : this;
		public static Vector3 operator + (Vector3 a, Vector3 b) => new (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float b) => new (a.x * b, a.y * b, a.z * b);
		static float Dot (Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static Vector3 ProjectOnPlane (Vector3 vector, Vector3 normal) => vector - normal * (Dot (vector, normal) / Dot (normal, normal));
		public override string ToString () => $"({x:F2}, {y:F2}, {z:F2})";
	}

	public struct Quaternion {
		public Vector3 forward;
		public static Quaternion LookRotation (Vector3 forward) => new () { forward = forward.normalized };
	}

	public static class Mathf {
		public static float Clamp (float value, float min, float max) => Math.Clamp (value, min, max);
		public static float Max (float a, float b) => Math.Max (a, b);
	}

	/// <summary>
	/// This is a fixed step here, while in Unity deltaTime changes every frame.
	/// </summary>
	public static class Time { public static float deltaTime = 0.02f; }

	public static class Input {
		public static HashSet<string> keysDown = new ();
		public static Dictionary<string, float> axes = new ();
		public static bool GetKeyDown (string name) => keysDown.Contains (name);
		public static bool GetMouseButtonDown (int button) => keysDown.Contains ("mouse" + button);
		/// <summary>
		/// This returns the stored raw value, or 0 for a name that was never set, whereas Unity
		/// smooths keyboard axes and throws for an axis that is not set up.
		/// </summary>
		public static float GetAxis (string name) => axes.GetValueOrDefault (name);
	}

	public enum CursorLockMode { None, Locked }

	public static class Cursor { public static CursorLockMode lockState; }

	public static class Application {
		public static bool quit;
		public static void Quit () => quit = true;
	}

	public class Object {
		public string name;
		public bool destroyed;
		/// <summary>
		/// This marks the object as destroyed at once, while Unity's Destroy waits until the end of
		/// the current frame.
		/// </summary>
		public static void Destroy (Object target) => target.destroyed = true;
		public static implicit operator bool (Object target) => target is not null && !target.destroyed;
	}

	public class GameObject : Object {
		public Transform transform = new ();
		List<Component> components = new ();
		public T AddComponent<T> () where T : Component, new () {
			T component = new () { gameObject = this };
			components.Add (component);
			return component;
		}
		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();
		/// <summary>
		/// This calls the method on every component that has it, private ones included, and
		/// silently skips components without it, whereas Unity sends only to MonoBehaviours and by
		/// default logs an error when no receiver is found.
		/// </summary>
		public void SendMessage (string methodName, params object[] args) {
			foreach (Component component in components) {
				component.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (component, args);
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
	}

	public class MonoBehaviour : Component { }

	public class Transform {
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 forward => rotation.forward;
		public Vector3 right => new Vector3 (forward.z, 0, -forward.x).normalized;
	}

	public class Camera : Component { public static Camera main; }

	public class Collider : Component { }

	public class MeshCollider : Collider { public Mesh sharedMesh; }

	/// <summary>The only ground is a floor at height 0, 10 units each way from the origin.</summary>
	public class CharacterController : Collider {
		public bool isGrounded;
		public void Move (Vector3 motion) {
			Vector3 from = transform.position, to = from + motion;
			isGrounded = from.y >= 0 && to.y <= 0 && Math.Abs (to.x) <= 10 && Math.Abs (to.z) <= 10;
			to.y = isGrounded ? 0 : to.y;
			transform.position = to;
		}
	}

	public class Mesh : Object { public Vector3[] vertices; }

	public class SkinnedMeshRenderer : Component {
		public Mesh sharedMesh;
		public void BakeMesh (Mesh mesh) => mesh.vertices = [.. sharedMesh.vertices];
	}

	public class AudioClip : Object { }

	public class AudioSource : Component {
		public bool isPlaying;
		public List<AudioClip> oneShots = new ();
		public void Pause () => isPlaying = false;
		public void UnPause () => isPlaying = true;
		public void PlayOneShot (AudioClip clip) => oneShots.Add (clip);
	}

	public class Animator : Component {
		public Dictionary<string, float> floats = new ();
		public HashSet<string> triggers = new ();
		public void SetFloat (string name, float value) => floats[name] = value;
		public void SetTrigger (string name) => triggers.Add (name);
	}

	public enum PlayMode { StopSameLayer, StopAll }

	public class Animation : Component {
		public HashSet<string> playing = new ();
		public void Play (string name, PlayMode mode) {
			if (mode == PlayMode.StopAll) {
				playing.Clear ();
			}
			playing.Add (name);
		}
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		public static int sceneCountInBuildSettings;
		public static int loadedScene = -1;
		public static void LoadScene (int sceneBuildIndex) => loadedScene = sceneBuildIndex;
	}
}
