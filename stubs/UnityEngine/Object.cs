// Stand-in for Unity's engine API: Object, GameObject, Component, MonoBehaviour and Transform.
// No engine runs here; the start (player/) keeps the scene and calls the scripts' messages.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// Marks the object destroyed; the start calls its OnDestroy and drops it at the end of the frame.
		public static void Destroy(Object obj)
		{
			GameObjectOf(obj).destroyed = true;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObjectOf(target).keptOnLoad = true;
		}

		static GameObject GameObjectOf(Object obj)
		{
			return obj as GameObject ?? ((Component)obj).gameObject;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		public bool destroyed;
		public bool keptOnLoad;

		private List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			Call(component, "Awake", null);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach(Component component in components)
			{
				if(component is T)
					return (T)component;
			}
			return null;
		}

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null);
		}

		// Calls the method of that name, private or public, on each component that has it.
		public void SendMessage(string methodName, object value)
		{
			foreach(Component component in components.ToArray())
				Call(component, methodName, value);
		}

		static void Call(Component component, string methodName, object value)
		{
			MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(method != null)
				method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new object[] { value }, null);
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
	}

	public class MonoBehaviour : Component
	{
	}

	// Position and rotation are kept as they are set: nothing propagates through the hierarchy.
	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;

		private Transform parentTransform;
		private List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if(parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if(value != null)
					value.children.Add(this);
			}
		}

		public Transform Find(string name)
		{
			foreach(Transform child in children)
			{
				if(child.gameObject.name == name)
					return child;
			}
			return null;
		}

		public Vector3 TransformPoint(Vector3 position)
		{
			return this.position + rotation * position;
		}

		public Vector3 up { get { return rotation * Vector3.up; } }
	}
}
