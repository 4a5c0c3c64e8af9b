// Stand-in for the Unity engine, which does not run here: game objects, components and transforms
// as plain classes, with only the members that the rank widgets call. Transforms add up their
// localPosition along the parents; there is no rotation or scale.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class GameObject
	{
		public string name;
		public readonly Transform transform;
		private readonly List<Component> m_components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
		}

		public bool activeSelf { get; private set; } = true;

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in m_components)
				if (c is T t)
					return t;
			return null;
		}

		// As the engine does, a new component gets its Awake message at once.
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			m_components.Add(c);
			MethodInfo awake = typeof(T).GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			if (awake != null)
				awake.Invoke(c, null);
			return c;
		}
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component
	{
	}

	public class Transform : Component
	{
		private Transform m_parent;
		private readonly List<Transform> m_children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localEulerAngles;

		public void SetParent(Transform parent)
		{
			m_parent = parent;
			parent.m_children.Add(this);
		}

		// Finds a child by name, or a descendant by a path such as "Other/Sprite".
		public Transform Find(string path)
		{
			Transform found = this;
			foreach (string name in path.Split('/'))
			{
				found = found.m_children.Find(child => child.gameObject.name == name);
				if (found == null)
					return null;
			}
			return found;
		}

		public Vector3 TransformPoint(Vector3 point)
		{
			for (Transform t = this; t != null; t = t.m_parent)
				point = point + t.localPosition;
			return point;
		}

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			return point - TransformPoint(Vector3.zero);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}
}
