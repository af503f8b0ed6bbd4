// Stand-in for the Unity engine (UnityEngine): rendering, sound, animation and plain physics components.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	// Art is a blank placeholder: a texture is only its name.
	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class Material : Object
	{
		public Color color = new Color(1, 1, 1);
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public Material[] materials = { new Material() };

		public Material material
		{
			// Returns the shared first material itself. Unity's renderer.material instead gives
			// the renderer its own copy of the material the first time it is read.
			get => materials[0];
			set => materials[0] = value;
		}
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		// The screen rect, from the bottom-left corner.
		internal Rect ScreenRect()
		{
			Vector3 p = transform.position, s = transform.localScale;
			float w = Screen.width, h = Screen.height;
			return new Rect(p.x * w - s.x * w / 2 + pixelInset.x, p.y * h - s.y * h / 2 + pixelInset.y, s.x * w + pixelInset.width, s.y * h + pixelInset.height);
		}

		public bool HitTest(Vector3 screenPosition) => ScreenRect().Contains(screenPosition);
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
	}

	// Nothing is heard; the screen lists what plays.
	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public bool isPlaying;

		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public struct AnimatorStateInfo
	{
		internal string state;

		public bool IsName(string name) => name == "Base Layer." + state;
	}

	// Follows a plain transition list: from, to, parameter, value and least time in the state.
	public class Animator : Behaviour
	{
		public string state = "staticAnim";
		public float stateTime;
		public Dictionary<string, int> integers = new Dictionary<string, int>();
		public Dictionary<string, bool> booleans = new Dictionary<string, bool>();
		readonly List<(string from, string to, string parameter, int value, float leastTime)> transitions = new();

		public void AddTransition(string from, string to, string parameter, int value, float leastTime) => transitions.Add((from, to, parameter, value, leastTime));

		public int GetInteger(string name) => integers.GetValueOrDefault(name);
		public void SetInteger(string name, int value) => integers[name] = value;
		public bool GetBool(string name) => booleans.GetValueOrDefault(name);
		public void SetBool(string name, bool value) => booleans[name] = value;
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { state = state };

		internal void Advance(float deltaTime)
		{
			stateTime += deltaTime;
			foreach (var t in transitions)
			{
				bool met = integers.ContainsKey(t.parameter) ? integers[t.parameter] == t.value : GetBool(t.parameter) == (t.value != 0);
				if (t.from == state && met && stateTime >= t.leastTime)
				{
					state = t.to;
					stateTime = 0;
					return;
				}
			}
		}
	}

	// Moved by its velocity each fixed step; no gravity and no collisions.
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float mass = 1;

		/// <summary>
		/// The mode is ignored, so every call adds force/mass·fixedDeltaTime to the velocity. Unity
		/// treats Impulse, Acceleration and VelocityChange differently from Force.
		/// </summary>
		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) => velocity += force / mass * Time.fixedDeltaTime;
		/// <summary>
		/// Divides by mass and ignores the mode, whereas Unity applies torque through the body's
		/// inertia tensor.
		/// </summary>
		public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force) => angularVelocity += torque / mass * Time.fixedDeltaTime;

		// Linear fall-off to the radius (0: none); upwardsModifier lowers the centre.
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier = 0)
		{
			float distance = (transform.position - explosionPosition).magnitude;
			if (explosionRadius > 0 && distance > explosionRadius)
				return;
			float falloff = explosionRadius > 0 ? 1 - distance / explosionRadius : 1;
			Vector3 direction = (transform.position - (explosionPosition - new Vector3(0, upwardsModifier, 0))).normalized;
			AddForce(direction * explosionForce * falloff);
		}

		internal void Step(float dt)
		{
			transform.position += velocity * dt;
			transform.rotation = Quaternion.Euler(angularVelocity * Mathf.Rad2Deg * dt) * transform.rotation;
		}
	}

	public class PhysicMaterial : Object
	{
		public float dynamicFriction = 0.6f;
	}

	public class Collider : Component
	{
		public PhysicMaterial material = new PhysicMaterial();
	}

	public class Mesh : Object
	{
		public Vector3[] vertices;
		public int[] triangles;
		public Vector3[] normals;
	}

	public class MeshCollider : Collider
	{
		public Mesh sharedMesh;
	}

	public static class Physics
	{
		// Hits the triangles of mesh colliders, their vertices offset by the object's position.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit { distance = float.MaxValue };
			Vector3 d = direction.normalized;
			foreach (var mc in PlayerLoop.Active<MeshCollider>().Where(m => m.sharedMesh != null))
			{
				Vector3[] v = mc.sharedMesh.vertices;
				int[] tr = mc.sharedMesh.triangles;
				Vector3 offset = mc.transform.position;
				for (int i = 0; i + 2 < tr.Length; i += 3)
				{
					Vector3 a = v[tr[i]] + offset, e1 = v[tr[i + 1]] + offset - a, e2 = v[tr[i + 2]] + offset - a;
					Vector3 p = Vector3.Cross(d, e2);
					float det = Vector3.Dot(e1, p);
					if (Math.Abs(det) < 1e-7f)
						continue;
					Vector3 s = origin - a;
					float u = Vector3.Dot(s, p) / det;
					Vector3 q = Vector3.Cross(s, e1);
					float w = Vector3.Dot(d, q) / det;
					float t = Vector3.Dot(e2, q) / det;
					if (u < 0 || w < 0 || u + w > 1 || t < 0 || t > maxDistance || t >= hitInfo.distance)
						continue;
					hitInfo = new RaycastHit { collider = mc, triangleIndex = i / 3, point = origin + d * t, distance = t };
				}
			}
			return hitInfo.collider != null;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius) => PlayerLoop.Active<Collider>().Where(c => (c.transform.position - position).magnitude <= radius).ToArray();
	}

	// Looks along +z with a 60° vertical field of view.
	public class Camera : Behaviour
	{
		public static Camera main => PlayerLoop.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

		public Ray ScreenPointToRay(Vector3 position)
		{
			float half = Screen.height / 2f, tan = (float)Math.Tan(Math.PI / 6);
			return new Ray(transform.position, new Vector3((position.x - Screen.width / 2f) / half * tan, (position.y - half) / half * tan, 1));
		}
	}
}
