// Stand-in for the Unity engine (not Unity): objects, components, game objects and transforms,
// with the lifecycle the host drives (see EngineHost).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum HideFlags { None = 0, HideAndDontSave = 61 }

	public class Object
	{
		public string name;
		public HideFlags hideFlags;
		internal bool m_destroyed;

		public static implicit operator bool(Object obj)
		{
			return obj != null && !obj.m_destroyed;
		}

		public static GameObject Instantiate(GameObject original)
		{
			return original.Clone(null);
		}

		internal Object CloneObject()
		{
			return (Object)MemberwiseClone();
		}

		/// <summary>
		/// Destroy acts at once in this stub, unlike Unity, which defers it to the end of the
		/// frame; a Transform is skipped silently here, where Unity refuses it with an error.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (!obj || obj is Transform)
			{
				return;
			}
			GameObject go = obj as GameObject;
			if (go != null)
			{
				foreach (Transform child in go.transform.m_children.ToArray())
				{
					Destroy(child.gameObject);
				}
				foreach (Component component in go.m_components.ToArray())
				{
					Destroy(component);
				}
				EngineHost.s_objects.Remove(go);
				if (go.transform.parent != null)
				{
					go.transform.parent.m_children.Remove(go.transform);
				}
			}
			Component asComponent = obj as Component;
			if (asComponent != null)
			{
				Behaviour behaviour = obj as Behaviour;
				if (behaviour != null && behaviour.m_awoken)
				{
					EngineHost.Send(behaviour, "OnDestroy");
				}
				asComponent.gameObject.m_components.Remove(asComponent);
			}
			obj.m_destroyed = true;
		}
	}

	public class Component : Object
	{
		internal GameObject m_gameObject;

		public GameObject gameObject { get { return m_gameObject; } }
		public Transform transform { get { return m_gameObject.transform; } }

		public T GetComponent<T>() where T : class
		{
			return m_gameObject.GetComponent<T>();
		}

		/// <summary>
		/// The components of this object and of every object below it, skipping inactive objects.
		/// </summary>
		public T[] GetComponentsInChildren<T>() where T : class
		{
			List<T> found = new List<T>();
			if (!m_gameObject.activeInHierarchy)
			{
				return found.ToArray();
			}
			foreach (Component component in m_gameObject.m_components)
			{
				if (component is T)
				{
					found.Add(component as T);
				}
			}
			foreach (Transform child in transform.m_children)
			{
				found.AddRange(child.GetComponentsInChildren<T>());
			}
			return found.ToArray();
		}
	}

	public class Behaviour : Component
	{
		private bool m_enabled = true;
		internal bool m_awoken;
		internal bool m_started;

		public bool enabled
		{
			get { return m_enabled; }
			set
			{
				if (m_enabled == value)
				{
					return;
				}
				m_enabled = value;
				// Disabling sends nothing in this stub, unlike Unity, which sends OnDisable.
				if (value && m_awoken && gameObject.activeInHierarchy)
				{
					EngineHost.Send(this, "OnEnable");
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine(string methodName)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			EngineHost.StartCoroutine(this, methodName, (System.Collections.IEnumerator)EngineHost.Invoke(method, this, null));
		}

		public void StopCoroutine(string methodName)
		{
			EngineHost.s_coroutines.RemoveAll(c => c.Owner == this && c.Name == methodName);
		}
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject, new()
		{
			// The new instance gets no Awake or OnEnable in this stub, unlike Unity, which sends
			// both on creation.
			return new T();
		}
	}

	public interface ISerializationCallbackReceiver
	{
		void OnBeforeSerialize();
		void OnAfterDeserialize();
	}

	public sealed class GameObject : Object
	{
		internal List<Component> m_components = new List<Component>();
		private bool m_activeSelf = true;
		private Transform m_transform;

		public GameObject(string name)
		{
			this.name = name;
			m_transform = new Transform();
			m_transform.m_gameObject = this;
			m_transform.name = name;
			m_components.Add(m_transform);
			EngineHost.s_objects.Add(this);
		}

		public Transform transform { get { return m_transform; } }
		public bool activeSelf { get { return m_activeSelf; } }

		public bool activeInHierarchy
		{
			get { return m_activeSelf && !m_destroyed && (m_transform.parent == null || m_transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (m_activeSelf == value)
			{
				return;
			}
			bool wasActive = activeInHierarchy;
			m_activeSelf = value;
			// Deactivation sends nothing in this stub, unlike Unity, which sends OnDisable to the
			// behaviours it deactivates.
			if (!wasActive && activeInHierarchy)
			{
				OnActivated();
			}
		}

		private void OnActivated()
		{
			foreach (Component component in m_components.ToArray())
			{
				Behaviour behaviour = component as Behaviour;
				if (behaviour != null)
				{
					EngineHost.Activate(behaviour);
				}
			}
			foreach (Transform child in m_transform.m_children.ToArray())
			{
				if (child.gameObject.m_activeSelf)
				{
					child.gameObject.OnActivated();
				}
			}
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent require in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (GetComponent(require.m_type) == null)
				{
					AddComponent(require.m_type);
				}
			}
			Component component = (Component)Activator.CreateInstance(type);
			component.m_gameObject = this;
			component.name = name;
			m_components.Add(component);
			Behaviour behaviour = component as Behaviour;
			if (behaviour != null && activeInHierarchy)
			{
				EngineHost.Activate(behaviour);
			}
			return component;
		}

		public T GetComponent<T>() where T : class
		{
			return GetComponent(typeof(T)) as T;
		}

		public Component GetComponent(Type type)
		{
			return m_components.Find(c => type.IsInstanceOfType(c));
		}

		internal GameObject Clone(Transform parent)
		{
			GameObject clone = new GameObject(parent == null ? name + "(Clone)" : name);
			clone.m_activeSelf = false;
			clone.transform.parent = parent;
			clone.transform.localPosition = transform.localPosition;
			clone.transform.rotation = transform.rotation;
			foreach (Component component in m_components)
			{
				if (component is Transform)
				{
					continue;
				}
				Component copy = (Component)component.CloneObject();
				copy.m_gameObject = clone;
				Behaviour behaviour = copy as Behaviour;
				if (behaviour != null)
				{
					behaviour.m_awoken = false;
					behaviour.m_started = false;
				}
				clone.m_components.Add(copy);
			}
			foreach (Transform child in transform.m_children)
			{
				child.gameObject.Clone(clone.transform);
			}
			clone.SetActive(m_activeSelf);
			return clone;
		}
	}

	public class Transform : Component
	{
		private Transform m_parent;
		internal List<Transform> m_children = new List<Transform>();

		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;

		public Transform parent
		{
			get { return m_parent; }
			set
			{
				Vector3 worldPosition = position;
				if (m_parent != null)
				{
					m_parent.m_children.Remove(this);
				}
				m_parent = value;
				if (m_parent != null)
				{
					m_parent.m_children.Add(this);
				}
				position = worldPosition;
			}
		}

		public Vector3 position
		{
			get { return m_parent == null ? localPosition : m_parent.localToWorldMatrix.MultiplyPoint(localPosition); }
			set { localPosition = m_parent == null ? value : value - m_parent.position; }
		}

		// Every rotation the scripts can make is the identity, so a transform only translates.
		public Matrix4x4 localToWorldMatrix
		{
			get { return Matrix4x4.Translate(position); }
		}

		public int childCount { get { return m_children.Count; } }

		public Transform GetChild(int index)
		{
			return m_children[index];
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		internal Type m_type;

		public RequireComponent(Type type)
		{
			m_type = type;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public abstract class PropertyAttribute : Attribute { }

	public class TextAsset : Object
	{
		private string m_text;

		public TextAsset(string text)
		{
			m_text = text;
		}

		public string text { get { return m_text; } }
	}
}
