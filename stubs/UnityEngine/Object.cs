// Stand-in for Unity's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): only the members the game's scripts and the host call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool m_destroyed;
		string m_name;

		public virtual string name { get { return m_name; } set { m_name = value; } }

		/// <summary>
		/// As in Unity, a destroyed object is equal to null.
		/// </summary>
		public static bool operator ==(Object _a, Object _b)
		{
			bool aNull = (object)_a == null || _a.m_destroyed;
			bool bNull = (object)_b == null || _b.m_destroyed;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(_a, _b);
		}

		public static bool operator !=(Object _a, Object _b)
		{
			return !(_a == _b);
		}

		public override bool Equals(object _other)
		{
			return ReferenceEquals(this, _other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			return name + " (" + GetType().FullName + ")";
		}

		public static Object FindObjectOfType(Type _type)
		{
			Object[] found = FindObjectsOfType(_type);
			return found.Length > 0 ? found[0] : null;
		}

		public static Object[] FindObjectsOfType(Type _type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject obj in UnityPlayer.SceneObjects())
				if (obj.activeInHierarchy && obj.GetComponent(_type) is Component component)
					found.Add(component);
			return found.ToArray();
		}

		public static Object Instantiate(Object _original, Vector3 _position, Quaternion _rotation)
		{
			GameObject source = _original as GameObject ?? ((Component)_original).gameObject;
			GameObject copy = GameObject.Copy(source, null);
			copy.name = source.name + "(Clone)";
			copy.transform.position = _position;
			copy.transform.rotation = _rotation;
			UnityPlayer.Awaken(copy);
			return _original is GameObject ? copy : copy.GetComponent(_original.GetType());
		}

		/// <summary>
		/// This stub destroys the object at once, whereas Unity delays Destroy until the end of the
		/// current frame.
		/// </summary>
		public static void Destroy(Object _obj)
		{
			GameObject obj = _obj as GameObject;
			if (obj != null)
			{
				foreach (Transform child in obj.transform.m_children.ToArray())
					Destroy(child.gameObject);
				foreach (Component component in obj.m_components.ToArray())
					Destroy(component);
				obj.m_destroyed = true;
			}
			else if (_obj is Component component && !component.m_destroyed)
			{
				if (component.m_awoken)
					UnityPlayer.Send(component, "OnDestroy");
				component.m_destroyed = true;
				if (!(component is Transform))
					component.gameObject.m_components.Remove(component);
			}
		}

		public static void DontDestroyOnLoad(Object _obj)
		{
			GameObject obj = _obj as GameObject ?? ((Component)_obj).gameObject;
			obj.transform.root.gameObject.m_keep = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_components = new List<Component>();
		internal bool m_activeSelf = true;
		internal bool m_keep;
		bool m_prefab;

		/// <summary>
		/// Any string is accepted as a tag here, whereas Unity throws for a tag that is not defined
		/// in the project.
		/// </summary>
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject(string _name)
		{
			name = _name;
			transform = new Transform();
			transform.m_gameObject = this;
			m_components.Add(transform);
			UnityPlayer.s_objects.Add(this);
		}

		/// <summary>
		/// A prefab (or anything under one) is outside the scene: no messages, not found, not hit.
		/// </summary>
		public bool isPrefab
		{
			get { return transform.root.gameObject.m_prefab; }
			set { m_prefab = value; }
		}

		public bool activeSelf { get { return m_activeSelf; } }

		public bool activeInHierarchy
		{
			get { return m_activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool _value)
		{
			// Clearing the flag sends no OnDisable here, unlike Unity.
			m_activeSelf = _value;
			if (_value)
				UnityPlayer.Awaken(this);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type _type)
		{
			Component component = (Component)Activator.CreateInstance(_type);
			component.m_gameObject = this;
			m_components.Add(component);
			UnityPlayer.Awaken(this);
			return component;
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		public Component GetComponent(Type _type)
		{
			foreach (Component component in m_components)
				if (_type.IsInstanceOfType(component))
					return component;
			return null;
		}

		public void SendMessage(string _methodName)
		{
			if (isPrefab || m_destroyed)
				return;
			bool received = false;
			foreach (Component component in m_components.ToArray())
				if (component is MonoBehaviour)
					received |= UnityPlayer.Send(component, _methodName);
			if (!received)
				Debug.LogError("SendMessage " + _methodName + " has no receiver!");
		}

		internal static GameObject Copy(GameObject _source, Transform _parent)
		{
			GameObject copy = new GameObject(_source.name);
			copy.tag = _source.tag;
			copy.m_activeSelf = _source.m_activeSelf;
			copy.transform.m_parent = _parent;
			if (_parent != null)
				_parent.m_children.Add(copy.transform);
			copy.transform.localPosition = _source.transform.localPosition;
			copy.transform.rotation = _source.transform.rotation;
			copy.transform.localScale = _source.transform.localScale;
			foreach (Component component in _source.m_components)
			{
				if (component is Transform)
					continue;
				Component clone = component.Clone();
				clone.m_gameObject = copy;
				copy.m_components.Add(clone);
			}
			foreach (Transform child in _source.transform.m_children)
				Copy(child.gameObject, copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		internal GameObject m_gameObject;
		internal bool m_awoken;
		internal bool m_started;

		public GameObject gameObject { get { return m_gameObject; } }
		public Transform transform { get { return m_gameObject.transform; } }
		public override string name { get { return m_gameObject.name; } set { m_gameObject.name = value; } }
		public string tag { get { return m_gameObject.tag; } set { m_gameObject.tag = value; } }

		public T GetComponent<T>()
		{
			return m_gameObject.GetComponent<T>();
		}

		public bool CompareTag(string _tag)
		{
			return m_gameObject.tag == _tag;
		}

		public void SendMessage(string _methodName)
		{
			m_gameObject.SendMessage(_methodName);
		}

		internal Component Clone()
		{
			// MemberwiseClone is shallow, so a clone's fields still point at objects in the source
			// hierarchy. Unity's Instantiate remaps such references to the matching copies.
			Component clone = (Component)MemberwiseClone();
			clone.m_awoken = false;
			clone.m_started = false;
			return clone;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour m_owner;
		internal IEnumerator m_routine;
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator _routine)
		{
			Coroutine coroutine = new Coroutine { m_owner = this, m_routine = _routine };
			if (_routine.MoveNext())
				UnityPlayer.s_coroutines.Add(coroutine);
			return coroutine;
		}

		public static void print(object _message)
		{
			Debug.Log(_message);
		}
	}

	/// <summary>
	/// World position is the parent's position plus localPosition; parents pass on no rotation or scale.
	/// </summary>
	public class Transform : Component
	{
		internal Transform m_parent;
		internal readonly List<Transform> m_children = new List<Transform>();

		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Vector3 position
		{
			get { return m_parent == null ? localPosition : m_parent.position + localPosition; }
			set { localPosition = m_parent == null ? value : value - m_parent.position; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 localEulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		/// <summary>
		/// Keeps the world position, as Unity's setter does.
		/// </summary>
		public Transform parent
		{
			get { return m_parent; }
			set
			{
				Vector3 world = position;
				if (m_parent != null)
					m_parent.m_children.Remove(this);
				m_parent = value;
				if (value != null)
					value.m_children.Add(this);
				position = world;
			}
		}

		public Transform root { get { return m_parent == null ? this : m_parent.root; } }

		public void Rotate(Vector3 _eulers)
		{
			// This stub adds Euler angles, whereas Unity turns the rotation by a quaternion in
			// local space. The two agree only when every turn is about the same single axis.
			rotation = Quaternion.Euler(rotation.eulerAngles + _eulers);
		}

		public Transform FindChild(string _name)
		{
			// Only a direct child's name matches here. Unity's FindChild, like Find, also accepts
			// a slash-separated path.
			foreach (Transform child in m_children)
				if (child.name == _name)
					return child;
			return null;
		}
	}
}
