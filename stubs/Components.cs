// Stand-in for the Unity engine (UnityEngine): assets, cameras, colliders, plain physics queries and motion,
// audio, animation, particles, lights, renderers. They hold what the scripts set; nothing is drawn or heard.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object
	{
		/// <summary>
		/// Every texture reports 64 by 64 in this stub, whereas Unity gives the image's real size.
		/// </summary>
		public virtual int width { get { return 64; } }
		public virtual int height { get { return 64; } }
	}
	public class Texture2D : Texture { }
	public class MovieTexture : Texture
	{
		internal bool isPlaying;
		public void Play() { isPlaying = true; }
	}
	public class Font : Object { }
	public class AudioClip : Object { }
	public class Shader : Object
	{
		/// <summary>
		/// Any name yields a new shader here, whereas Unity's Shader.Find returns null for an
		/// unknown name.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}
	public class Material : Object
	{
		internal Material() { }
		public Material(Shader shader) { this.shader = shader; }
		public Color color { get; set; }
		public Texture mainTexture { get; set; }
		public Shader shader { get; set; }
	}

	public class Renderer : Component
	{
		Material _material;
		public bool enabled { get; set; } = true;
		/// <summary>
		/// Visible here just means enabled on an active object, whereas Unity counts only renderers
		/// that some camera sees.
		/// </summary>
		public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
		public Material material { get { return _material ?? (_material = new Material()); } set { _material = value; } }
	}
	public class LineRenderer : Renderer
	{
		internal Vector3[] points = new Vector3[0];
		public void SetColors(Color start, Color end) { }
		public void SetPosition(int index, Vector3 position) { points[index] = position; }
		public void SetVertexCount(int count) { Array.Resize(ref points, count); }
		public void SetWidth(float start, float end) { }
	}
	public class Light : Behaviour
	{
		public Color color { get; set; }
		public float intensity { get; set; }
	}
	public class ParticleEmitter : Component
	{
		public bool enabled { get; set; } = true;
		public bool emit { get; set; }
		public void Emit(int count) { }
		public void ClearParticles() { }
	}

	public class AudioSource : Behaviour
	{
		internal bool isPlaying;
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1;
		public bool loop { get; set; }
		public bool playOnAwake { get; set; } = true;
		public int priority { get; set; } = 128;
		/// <summary>
		/// The playback position is always 0 here, whereas Unity's advances as the clip plays.
		/// </summary>
		public float time { get { return 0; } }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { }
	}

	public sealed class AnimationState
	{
		public float speed { get; set; }
	}
	public class Animation : Behaviour
	{
		public WrapMode wrapMode { get; set; }
		/// <summary>
		/// Nothing ever plays in this stub: isPlaying stays false and Play returns false, where
		/// Unity plays the clip.
		/// </summary>
		public bool isPlaying { get { return false; } }
		public bool Play() { return false; }
		public bool Play(string animation) { return false; }
		public void Stop() { }
		public IEnumerator GetEnumerator() { return new AnimationState[0].GetEnumerator(); }
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get { return Scene.Live().Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
		}
		static float Tan { get { return (float)Math.Tan(Math.PI / 6); } }
		static float Aspect { get { return (float)Screen.width / Screen.height; } }
		public Ray ScreenPointToRay(Vector3 position)
		{
			var d = new Vector3((2 * position.x / Screen.width - 1) * Tan * Aspect, (2 * position.y / Screen.height - 1) * Tan, 1);
			return new Ray(transform.position, transform.rotation * d);
		}
		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			var l = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3((l.x / (l.z * Tan * Aspect) + 1) / 2, (l.y / (l.z * Tan) + 1) / 2, l.z);
		}
	}

	public class Collider : Component
	{
		/// <summary>
		/// Every collider is a unit box scaled by the object's lossy scale, whatever its kind,
		/// whereas Unity uses the collider's own shape and size.
		/// </summary>
		internal virtual Vector3 size { get { return new Vector3(1, 1, 1); } }
		internal Vector3 extent { get { return Vector3.Scale(size, transform.lossyScale); } }
		public Bounds bounds { get { return new Bounds(transform.position, extent); } }
	}
	public class BoxCollider : Collider { }
	public class CharacterController : Collider
	{
		/// <summary>
		/// The whole motion is applied, with no collision and no flags, whereas Unity's controller
		/// stops at colliders.
		/// </summary>
		public CollisionFlags Move(Vector3 motion) { transform.position = transform.position + motion; return default(CollisionFlags); }
	}
	public struct WheelHit
	{
		public Vector3 point { get; internal set; }
	}
	public class WheelCollider : Collider
	{
		public float motorTorque { get; set; }
		public float brakeTorque { get; set; }
		public float steerAngle { get; set; }
		/// <summary>
		/// rpm stays 0 and the wheel is always grounded in this stub, whereas Unity reports the
		/// wheel's real spin and contact.
		/// </summary>
		public float rpm { get { return 0; } }
		public float radius { get { return 0.5f; } }
		public float suspensionDistance { get { return 0.3f; } }
		public bool isGrounded { get { return true; } }
		public bool GetGroundHit(out WheelHit hit)
		{
			hit = new WheelHit { point = transform.position - transform.up * radius };
			return true;
		}
	}

	public class Rigidbody : Component
	{
		internal float mass = 1;
		public Vector3 velocity { get; set; }
		public Vector3 angularVelocity { get; set; }
		public Vector3 centerOfMass { get; set; }
		public bool isKinematic { get; set; }
		public bool freezeRotation { get; set; }
		public RigidbodyConstraints constraints { get; set; }
		/// <summary>
		/// The force becomes an instant velocity change of force × 0.02 / mass, so a force of 10 on
		/// a mass of 2 adds 1. AddForceAtPosition adds no torque, unlike Unity.
		/// </summary>
		public void AddForce(Vector3 force) { velocity = velocity + force * (0.02f / mass); }
		public void AddForceAtPosition(Vector3 force, Vector3 position) { AddForce(force); }
		public void AddTorque(float x, float y, float z) { angularVelocity = angularVelocity + new Vector3(x, y, z) * (0.02f / mass); }
		/// <summary>
		/// Motion is velocity × dt, with no gravity, no drag and no turning from angularVelocity,
		/// unlike Unity's solver.
		/// </summary>
		internal override void Step(float dt) { if (!isKinematic) transform.position = transform.position + velocity * dt; }
	}

	public struct JointMotor
	{
		public float targetVelocity { get; set; }
	}
	public struct JointLimits
	{
		public float min { get; set; }
		public float max { get; set; }
	}
	public class HingeJoint : Component
	{
		public JointMotor motor { get; set; }
		public JointLimits limits { get; set; }
		public bool useMotor { get; set; }
		public bool useLimits { get; set; }
	}

	public struct ContactPoint
	{
		public Vector3 point { get; internal set; }
		public Vector3 normal { get; internal set; }
	}
	public class Collision
	{
		internal GameObject other;
		public Transform transform { get { return other.transform; } }
		public Rigidbody rigidbody { get { return other.rigidbody; } }
		/// <summary>
		/// Reports one contact at the other object's position with a zero normal, whereas Unity
		/// reports the real touch points.
		/// </summary>
		public ContactPoint[] contacts { get { return new[] { new ContactPoint { point = other.transform.position } }; } }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Transform transform { get { return collider == null ? null : collider.transform; } }
		public float distance { get; internal set; }
	}

	// Plain geometry: the nearest collider box that the ray crosses, the ray starting outside it.
	public class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, float.PositiveInfinity, -1); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) { return Raycast(ray, out hitInfo, distance, -1); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = default(RaycastHit);
			float best = distance;
			foreach (var c in Scene.Live().Where(g => (layerMask & (1 << g.layer)) != 0).SelectMany(g => g.components).OfType<Collider>())
			{
				var inv = Quaternion.Inverse(c.transform.rotation);
				var o = inv * (ray.origin - c.transform.position);
				var d = inv * ray.direction.normalized;
				var e = c.extent * 0.5f;
				float near = float.NegativeInfinity, far = float.PositiveInfinity;
				var os = new[] { o.x, o.y, o.z }; var ds = new[] { d.x, d.y, d.z }; var es = new[] { Math.Abs(e.x), Math.Abs(e.y), Math.Abs(e.z) };
				for (int i = 0; i < 3; i++)
				{
					if (ds[i] == 0) { if (Math.Abs(os[i]) > es[i]) { near = float.PositiveInfinity; } continue; }
					float a = (-es[i] - os[i]) / ds[i], b = (es[i] - os[i]) / ds[i];
					near = Math.Max(near, Math.Min(a, b)); far = Math.Min(far, Math.Max(a, b));
				}
				if (near <= far && near >= 0 && near < best) { best = near; hitInfo = new RaycastHit { collider = c, distance = near }; }
			}
			return hitInfo.collider != null;
		}
		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo)
		{
			return Raycast(new Ray(start, end - start), out hitInfo, (end - start).magnitude, -1);
		}
	}
}
