// Stand-in for the Unity components the scripts use. Physics, sound and animation are plain
// fields and flags: nothing is simulated, played or drawn; the host sets what physics would.
using System.Linq;

namespace UnityEngine
{
	public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }

	public class Rigidbody : Component
	{
		public Vector3 centerOfMass, velocity;
		public RigidbodyConstraints constraints;
		public bool isKinematic, useGravity = true;
	}

	public class Collider : Component { public bool isTrigger; }
	public class BoxCollider : Collider { }
	public class CapsuleCollider : Collider { public float radius = 0.5f, height = 2; }

	public class WheelCollider : Collider
	{
		public float motorTorque, brakeTorque, steerAngle, radius = 0.5f;
		/// <summary>Set by the host, as the physics would turn the wheel.</summary>
		public float rpm;
	}

	public struct Ray
	{
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
		public Vector3 origin { get; }
		public Vector3 direction { get; }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Transform transform => collider.transform;
	}

	public static class Physics
	{
		/// <summary>
		/// The nearest capsule collider in the scene that the ray passes within its radius of, measured
		/// at the ray's point nearest its centre; the other colliders have no size here.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = default;
			float nearest = float.MaxValue;
			foreach (var c in Engine.objects.Where(o => o.activeInHierarchy && !o.destroyed).SelectMany(o => o.components).OfType<CapsuleCollider>())
			{
				var centre = c.transform.position;
				float t = Vector3.Dot(centre - ray.origin, ray.direction);
				var p = ray.origin + ray.direction * t;
				var axis = c.transform.rotation * Vector3.up;
				float half = System.Math.Max(0, c.height / 2 - c.radius);
				var onAxis = centre + axis * Mathf.Clamp(Vector3.Dot(p - centre, axis), -half, half);
				if (t >= 0 && t < nearest && (p - onAxis).magnitude <= c.radius) { nearest = t; hitInfo.collider = c; }
			}
			return hitInfo.collider != null;
		}
	}

	public class HingeJoint : Component { public Rigidbody connectedBody; }

	/// <summary>What the host hands to OnCollisionEnter.</summary>
	public class Collision
	{
		public Collision(GameObject gameObject) { this.gameObject = gameObject; }
		public GameObject gameObject { get; }
	}

	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 5;
		public static Camera main => Engine.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy && !o.destroyed).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

		/// <summary>Orthographic projection over the whole screen, z the depth in front of the camera.</summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			var p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float aspect = (float)Screen.width / Screen.height;
			return new Vector3((p.x / (orthographicSize * aspect) + 1) / 2 * Screen.width, (p.y / orthographicSize + 1) / 2 * Screen.height, p.z);
		}

		/// <summary>The inverse of WorldToScreenPoint: from the screen point straight ahead.</summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			float aspect = (float)Screen.width / Screen.height;
			var p = new Vector3((position.x / Screen.width * 2 - 1) * orthographicSize * aspect, (position.y / Screen.height * 2 - 1) * orthographicSize, 0);
			return new Ray(transform.position + transform.rotation * p, transform.forward);
		}
	}

	public enum PlayMode { StopSameLayer, StopAll }
	public class Animator : Behaviour { }
	public class AnimationClip : Object { }

	public class Animation : Behaviour
	{
		/// <summary>The clip last faded in, null once stopped.</summary>
		public string playing;
		public void CrossFade(string animation, float fadeLength, PlayMode mode) => playing = animation;
		public void Stop() => playing = null;
	}

	public class AudioClip : Object { public float length { get; internal set; } }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1;
		public bool mute;
		/// <summary>The clips played as one-shots, in order.</summary>
		public System.Collections.Generic.List<AudioClip> oneShots = new System.Collections.Generic.List<AudioClip>();
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
		public void PlayOneShot(AudioClip clip) => oneShots.Add(clip);
		public void PlayOneShot(AudioClip clip, float volumeScale) => oneShots.Add(clip);
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
		internal override Component Clone() { var c = (AudioSource)base.Clone(); c.oneShots = new System.Collections.Generic.List<AudioClip>(); return c; }
	}

	public static class AudioListener
	{
		public static float volume = 1;
		public static bool pause;
	}

	public class Material { public Color color = Color.white; }
	public class Renderer : Component { public Material material = new Material(); }
	public class ParticleEmitter : Component { public bool emit; }
	public class Halo : Behaviour { }

	public class Texture : Object { }
	public class Texture2D : Texture { }

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;
		/// <summary>Whether a screen point (y up) lies on the texture, active or not.</summary>
		public bool HitTest(Vector3 screenPosition)
		{
			var p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height).Contains(screenPosition);
		}
	}
}
