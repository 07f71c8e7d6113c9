// Stand-in for the Unity engine: its objects, components and game objects, run by Engine.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		private static int lastId;
		private readonly int instanceId = ++lastId;
		internal bool destroyed;

		public int GetInstanceID()
		{
			return instanceId;
		}

		public static void Destroy(Object obj)
		{
			Engine.toDestroy.Add(obj);
		}

		public static void DestroyImmediate(Object obj)
		{
			if(obj) obj.Kill();
		}

		internal virtual void Kill()
		{
			destroyed = true;
		}

		/// <summary>
		/// Does nothing in this stub, which loads no scenes; Unity keeps the object alive across
		/// scene loads.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach(GameObject go in GameObject.all)
			{
				if(!go.activeInHierarchy) continue;
				foreach(Component component in go.components)
				{
					if(type.IsInstanceOfType(component)) return component;
				}
			}
			return null;
		}

		public static implicit operator bool(Object obj)
		{
			return !ReferenceEquals(obj, null) && !obj.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aLive = a, bLive = b;
			return aLive && bLive ? ReferenceEquals(a, b) : aLive == bLive;
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return other is Object && this == (Object)other;
		}

		public override int GetHashCode()
		{
			return instanceId;
		}
	}

	public class MissingReferenceException : Exception
	{
		public MissingReferenceException(string message) : base(message)
		{
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public Component GetComponent(Type type)
		{
			return gameObject.GetComponent(type);
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, enabledNow, started;

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.StartCoroutine(this, routine);
		}

		public void StartCoroutine(string methodName)
		{
			StartCoroutine((IEnumerator)Engine.Send(this, methodName));
		}
	}

	public sealed class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();

		/// <summary>
		/// The name is ignored here; Unity stores it as the object's name.
		/// </summary>
		public GameObject(string name)
		{
			activeSelf = true;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			all.Add(this);
		}

		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; }

		public GameObject gameObject
		{
			get { return this; }
		}

		public Renderer renderer
		{
			get { return GetComponent<Renderer>(); }
		}

		internal bool activeInHierarchy
		{
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			if(activeInHierarchy && component is MonoBehaviour) Engine.Enable((MonoBehaviour)(object)component);
			return component;
		}

		public T GetComponent<T>()
		{
			foreach(Component component in components)
			{
				if(component is T && component) return (T)(object)component;
			}
			return default(T);
		}

		public Component GetComponent(Type type)
		{
			foreach(Component component in components)
			{
				if(type.IsInstanceOfType(component) && component) return component;
			}
			return null;
		}

		public void SetActive(bool value)
		{
			if(destroyed) throw new MissingReferenceException("SetActive on a destroyed GameObject");
			if(activeSelf == value) return;
			bool wasActive = activeInHierarchy;
			activeSelf = value;
			if(activeInHierarchy) Engine.Activate(this);
			else if(wasActive) Engine.Deactivate(this);
		}

		internal override void Kill()
		{
			if(activeInHierarchy) Engine.Deactivate(this);
			foreach(Transform child in transform.children.ToArray()) child.gameObject.Kill();
			foreach(Component component in components)
			{
				MonoBehaviour behaviour = component as MonoBehaviour;
				if(behaviour != null && behaviour.awoken) Engine.Send(behaviour, "OnDestroy");
				component.destroyed = true;
			}
			destroyed = true;
			transform.parent = null;
			all.Remove(this);
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		private Transform parentTransform;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		public Quaternion rotation;

		public Vector3 position
		{
			// Only offsets add up here; Unity also applies the parent's rotation and scale, and in
			// this stub a child's rotation does not follow its parent either.
			get { return parent ? parent.position + localPosition : localPosition; }
			set { localPosition = parent ? value - parent.position : value; }
		}

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if(!ReferenceEquals(parentTransform, null)) parentTransform.children.Remove(this);
				parentTransform = value;
				if(value) value.children.Add(this);
			}
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			float toDegrees = 180f / Mathf.PI;
			float pitch = -(float)Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * toDegrees;
			rotation = Quaternion.Euler(new Vector3(pitch, (float)Math.Atan2(d.x, d.z) * toDegrees, 0f));
		}
	}
}
