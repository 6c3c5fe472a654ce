// Stand-in for the game engine's built-in components (UnityEngine): rendering, animation, 2D physics,
// camera, particles, character controller and audio, each only as far as the scripts use it.
// Nothing is drawn or heard; the components keep the state that the scripts set and read.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Shader : Object
	{
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		public Shader shader;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material ownMaterial;

		public Material material
		{
			get { return ownMaterial ?? (ownMaterial = new Material()); }
			set { ownMaterial = value; }
		}
	}

	public struct AnimatorStateInfo
	{
		public float length;
	}

	// Keeps the parameters that the scripts set; the animation events are the host's to fire
	// (Engine.SendMessage on the animated object).
	public class Animator : Behaviour
	{
		Dictionary<string, object> parameters = new Dictionary<string, object>();
		HashSet<string> triggers = new HashSet<string>();
		public float stateLength = 1f;

		public void SetTrigger(string name) { triggers.Add(name); }

		public bool IsTriggerSet(string name) { return triggers.Contains(name); }

		// The host takes a trigger when its clip starts.
		public void ResetTrigger(string name) { triggers.Remove(name); }

		public void SetBool(string name, bool value) { parameters[name] = value; }

		public bool GetBool(string name)
		{
			object value;
			return parameters.TryGetValue(name, out value) && value is bool && (bool)value;
		}

		public void SetInteger(string name, int value) { parameters[name] = value; }

		public int GetInteger(string name)
		{
			object value;
			return parameters.TryGetValue(name, out value) && value is int ? (int)value : 0;
		}

		// Back to the default state: every parameter and trigger cleared.
		public void Rebind()
		{
			parameters.Clear();
			triggers.Clear();
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) { return new AnimatorStateInfo { length = stateLength }; }
	}

	public class Rigidbody2D : Component { }

	// A box of the given size around the object's position.
	public class Collider2D : Behaviour
	{
		public Vector2 size = new Vector2(1, 1);
	}

	public struct RaycastHit2D
	{
		public Transform transform;
	}

	public static class Physics2D
	{
		// With a zero direction: the collider under the point.
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			foreach (GameObject go in Engine.objects.ToArray())
			{
				Collider2D collider = go.GetComponent<Collider2D>();
				if (collider == null || !collider.enabled || !go.activeInHierarchy)
					continue;
				Vector3 p = go.transform.position;
				if (System.Math.Abs(origin.x - p.x) <= collider.size.x / 2 && System.Math.Abs(origin.y - p.y) <= collider.size.y / 2)
					return new RaycastHit2D { transform = go.transform };
			}
			return new RaycastHit2D();
		}
	}

	public class Camera : Behaviour
	{
		public float farClipPlane = 1000;
		public int cullingMask = -1;
		public float pixelsPerUnit = 1;

		// Screen pixels map to world units around the camera's position.
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 p = transform.position;
			return new Vector3(p.x + position.x / pixelsPerUnit, p.y + position.y / pixelsPerUnit, p.z + position.z);
		}
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class Sprite : Object { }

	public class Canvas : Behaviour { }

	// Alive from Play (or from its creation) until its duration has run out.
	public class ParticleSystem : Component
	{
		public float duration = 1f;
		public bool enableEmission = true;
		float startTime = Time.time;

		public void Play(bool withChildren) { startTime = Time.time; }

		public bool IsAlive(bool withChildren) { return Time.time - startTime < duration; }
	}

	// Moves its object; the ground is at y 0.
	public class CharacterController : Component
	{
		public bool isGrounded;

		public void Move(Vector3 motion)
		{
			Vector3 p = transform.position + motion;
			isGrounded = p.y <= 0;
			if (isGrounded)
				p.y = 0;
			transform.position = p;
		}

		public void SimpleMove(Vector3 speed)
		{
			speed.y = 0;
			Move(speed * Time.deltaTime);
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		public bool loop;
		public bool isPlaying;

		public void Play() { isPlaying = clip != null; }

		public void Stop() { isPlaying = false; }
	}
}
