// Plain stand-ins for Unity's renderer, physics, audio, animation and Android bridge: components keep the
// values set on them and report them back; nothing is simulated or drawn. Not the Unity engine.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	// ---- physics ----
	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity, centerOfMass;
		public float mass = 1f, drag, angularDrag = 0.05f;
		public bool isKinematic, useGravity = true;
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		/// <summary>
		/// Does nothing, so a force never changes velocity; Unity's AddForce changes the body's
		/// velocity in the next physics step.
		/// </summary>
		public void AddForce(float x, float y, float z) { }
		public void AddForce(Vector3 force) { }
	}

	public class Collider : Component
	{
		public bool isTrigger;
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one, center;
	}

	public class Collision
	{
		public Vector3 relativeVelocity;
		public Collider collider;
		public GameObject gameObject { get { return collider == null ? null : collider.gameObject; } }
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public struct JointSpring { public float spring, damper, targetPosition; }
	public struct WheelFrictionCurve { public float extremumSlip, extremumValue, asymptoteSlip, asymptoteValue, stiffness; }
	public struct WheelHit { public Collider collider; public Vector3 point, normal, forwardDir, sidewaysDir; }
	public struct RaycastHit { public Vector3 point, normal; public float distance; public Collider collider; }

	public class WheelCollider : Collider
	{
		public float motorTorque, brakeTorque, steerAngle, radius = 0.5f, suspensionDistance = 0.3f, mass = 1f, rpm;
		public JointSpring suspensionSpring;
		public WheelFrictionCurve forwardFriction, sidewaysFriction;
		// The ground the host says the wheel stands on (null: in the air).
		[NonSerialized] public Collider ground;
		public bool GetGroundHit(out WheelHit hit)
		{
			hit = ground == null ? default(WheelHit)
				: new WheelHit { collider = ground, point = transform.position - transform.up * radius, normal = Vector3.up, forwardDir = transform.forward, sidewaysDir = transform.right };
			return ground != null;
		}
	}

	public static class Physics
	{
		/// <summary>
		/// Every overload returns false and finds nothing; Unity casts the ray against the
		/// colliders in the scene.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance) { return false; }
		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask) { return false; }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask)
		{
			hit = default(RaycastHit);
			return false;
		}
		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore) { }
	}

	// ---- rendering ----
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.LiveObjects())
					if (go.activeInHierarchy && go.CompareTag("MainCamera"))
						foreach (Camera c in go.GetComponents<Camera>()) if (c.enabled) return c;
				return null;
			}
		}
		/// <summary>
		/// Returns the world point unchanged; Unity's camera projects it to screen pixels, with the
		/// depth in z.
		/// </summary>
		public Vector3 WorldToScreenPoint(Vector3 p) { return p; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material, sharedMaterial;
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public Vector2[] uv = new Vector2[0];
		public int[] triangles = new int[0];
		public void Clear() { vertices = new Vector3[0]; uv = new Vector2[0]; triangles = new int[0]; }
		public void RecalculateBounds() { }
	}
	public class MeshFilter : Component { public Mesh mesh = new Mesh(); }

	public class Shader : Object { public bool isSupported = true; }
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class RenderTexture : Texture { }

	public class Material : Object
	{
		readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public Shader shader;
		public Texture mainTexture;
		public Material() { }
		public Material(Shader shader) { this.shader = shader; }
		public void SetFloat(string property, float value) { values[property] = value; }
		public void SetTexture(string property, Texture value) { values[property] = value; }
		public float GetFloat(string property) { return values.TryGetValue(property, out object v) ? (float)v : 0f; }
		public Texture GetTexture(string property) { return values.TryGetValue(property, out object v) ? (Texture)v : null; }
	}

	public static class Graphics
	{
		/// <summary>
		/// Draws nothing, so dest is left as it was; Unity renders source into dest through the
		/// material.
		/// </summary>
		public static void Blit(RenderTexture source, RenderTexture dest, Material mat) { }
	}

	public class LightmapData { public Texture2D lightmapFar, lightmapNear; }
	public class LightProbes : Object { }
	public static class LightmapSettings
	{
		public static LightmapData[] lightmaps = new LightmapData[0];
		public static LightProbes lightProbes;
	}
	public static class RenderSettings { public static Color ambientLight; }

	public class ParticleSystem : Component
	{
		public bool loop = true;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class GUIText : Behaviour { public string text = ""; }

	// ---- animation ----
	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum AnimationBlendMode { Blend = 0, Additive = 1 }

	public class AnimationState
	{
		public string name;
		public float length = 1f, time, weight, speed = 1f;
		public bool enabled;
		public int layer;
		public WrapMode wrapMode;
		public AnimationBlendMode blendMode;
	}

	// Records which clip was asked for; nothing is animated.
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public string lastPlayed;
		public bool isPlaying { get { return lastPlayed != null; } }
		public AnimationState this[string name]
		{
			get
			{
				if (!states.TryGetValue(name, out AnimationState s)) states[name] = s = new AnimationState { name = name };
				return s;
			}
		}
		/// <summary>
		/// Always returns true and marks the state enabled, even for a clip that was never added;
		/// Unity returns false when it has no such clip.
		/// </summary>
		public bool Play(string name) { lastPlayed = name; this[name].enabled = true; return true; }
		public void CrossFade(string name, float fadeLength) { Play(name); }
		public bool IsPlaying(string name) { return lastPlayed == name; }
		public void Stop() { lastPlayed = null; }
		public void Stop(string name) { if (lastPlayed == name) lastPlayed = null; }
	}

	// ---- audio ----
	public class AudioClip : Object { }
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f, pitch = 1f;
		public bool loop;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	// ---- Android bridge: there is no Android here, so a call does nothing ----
	public class AndroidJavaObject
	{
		public void CallStatic(string methodName, params object[] args) { }
	}
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) { }
	}
}
