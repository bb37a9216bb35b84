// Stand-in for the Unity engine: objects, components and messages, with no hierarchy or physics.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class GameObject {
		public string name;
		public Transform transform = new Transform();
		public bool activeSelf = true;
		private List<Component> components = new List<Component>();
		private static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public GameObject (string name) {
			this.name = name;
		}

		public GameObject gameObject { get { return this; } }

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component {
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent (Type type) {
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T> () {
			foreach(Component c in components)
				if(c is T t)
					return t;
			return default(T);
		}

		public T[] GetComponents<T> () {
			return components.FindAll(c => c is T).ConvertAll(c => (T)(object)c).ToArray();
		}

		// Calls the method of that name, private ones too, on each component that has it.
		public void SendMessage (string methodName, object value = null) {
			foreach(Component c in components.ToArray()){
				(Type, string) key = (c.GetType(), methodName);
				if(!methods.TryGetValue(key, out MethodInfo m))
					methods[key] = m = key.Item1.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				// A component without the method is skipped silently. Unity by default logs an
				// error when no component receives a message.
				if(m != null)
					m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
			}
		}
	}

	public class Component {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string name { get { return gameObject.name; } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component {
	}

	public class Transform {
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
	}
}
