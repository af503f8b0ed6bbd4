// Stand-in for the Unity engine (UnityEngine): objects, game objects, components and transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;

		public static implicit operator bool(Object o) => Alive(o);
		public static bool operator ==(Object a, Object b) => Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => o is Object other && this == other;
		public override int GetHashCode() => base.GetHashCode();

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// An original that is not a GameObject throws InvalidCastException here, unlike Unity,
			// which can also instantiate components and other objects.
			GameObject copy = ((GameObject)original).Copy(null);
			copy.name += "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		// Done at the end of the frame.
		public static void Destroy(Object o) => PlayerLoop.removals.Add(o);
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component>();
		internal bool awoken;
		bool activeSelfValue = true;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			PlayerLoop.objects.Add(this);
		}

		public Transform transform => (Transform)components[0];
		public bool activeSelf => activeSelfValue;
		public bool activeInHierarchy => activeSelfValue && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public bool active
		{
			get => activeInHierarchy;
			set => SetActive(value);
		}

		public void SetActive(bool value) => activeSelfValue = value;

		public static GameObject Find(string name) => PlayerLoop.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this, name = name };
			components.Add(c);
			return c;
		}

		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

		public Renderer renderer => GetComponent<Renderer>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Collider collider => GetComponent<Collider>();
		public GUITexture guiTexture => GetComponent<GUITexture>();
		public AudioSource audio => GetComponent<AudioSource>();

		public void BroadcastMessage(string methodName)
		{
			if (!activeInHierarchy)
				return;
			foreach (var b in PlayerLoop.Behaviours(this))
				PlayerLoop.Send(b, methodName, null);
			foreach (var child in transform.children.ToList())
				child.gameObject.BroadcastMessage(methodName);
		}

		// A copy of this object tree with memberwise copies of its components, put in the scene.
		internal GameObject Copy(Transform parent)
		{
			var copy = new GameObject(name) { tag = tag, activeSelfValue = activeSelfValue };
			copy.transform.localPosition = transform.localPosition;
			copy.transform.rotation = transform.rotation;
			copy.transform.localScale = transform.localScale;
			foreach (var c in components.Skip(1))
			{
				var cc = c.Clone();
				cc.gameObject = copy;
				copy.components.Add(cc);
			}
			copy.transform.parentValue = parent;
			parent?.children.Add(copy.transform);
			foreach (var child in transform.children)
				child.gameObject.Copy(copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public bool active
		{
			get => gameObject.active;
			set => gameObject.active = value;
		}

		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public void BroadcastMessage(string methodName) => gameObject.BroadcastMessage(methodName);

		public Renderer renderer => gameObject.renderer;
		public Rigidbody rigidbody => gameObject.rigidbody;
		public Collider collider => gameObject.collider;
		public GUITexture guiTexture => gameObject.guiTexture;
		public AudioSource audio => gameObject.audio;

		internal virtual Component Clone() => (Component)MemberwiseClone();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		internal override Component Clone()
		{
			var c = (MonoBehaviour)base.Clone();
			c.started = false;
			return c;
		}

		public Coroutine StartCoroutine(IEnumerator routine) => PlayerLoop.StartCoroutine(this, routine);
		public Coroutine StartCoroutine_Auto(IEnumerator routine) => StartCoroutine(routine);
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
	}

	public class Transform : Component
	{
		internal Transform parentValue;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		// World position is the parent's position plus the local offset; rotation and scale do not compose.
		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}

		public Quaternion localRotation
		{
			get => rotation;
			set => rotation = value;
		}

		public Transform parent
		{
			get => parentValue;
			set
			{
				Vector3 world = position;
				parentValue?.children.Remove(this);
				parentValue = value;
				value?.children.Add(this);
				position = world;
			}
		}

		/// <summary>
		/// The stub Transform does not compose rotations, so the result is the same whether or not
		/// the object has a parent.
		/// </summary>
		public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
		/// <summary>
		/// relativeTo is ignored, and the rotation is always applied in world space. Unity's
		/// default, Space.Self, multiplies on the other side.
		/// </summary>
		public void Rotate(Vector3 eulers, Space relativeTo) => rotation = Quaternion.Euler(eulers) * rotation;
	}
}
