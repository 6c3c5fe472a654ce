// Stand-in for the game engine's object model (UnityEngine): objects, game objects, components,
// behaviours and transforms, with the engine's rules that the scripts rely on. Not the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName = "";

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// A destroyed object (or null) is false, as in the engine.
		public static implicit operator bool(Object obj)
		{
			return !ReferenceEquals(obj, null) && !obj.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = !a, bNull = !b;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other) { return ReferenceEquals(this, other); }

		public override int GetHashCode() { return base.GetHashCode(); }

		internal Object ShallowCopy() { return (Object)MemberwiseClone(); }

		public static T Instantiate<T>(T original) where T : Object
		{
			GameObject source = original as GameObject ?? (original as Component).gameObject;
			GameObject copy = Clone(source, null);
			copy.transform.localPosition = source.transform.position;
			copy.transform.localRotation = source.transform.rotation;
			Engine.Activate(copy);
			if (original is GameObject)
				return copy as T;
			// The first component of the original's type on the copy is returned, so when the
			// object holds two components of that type it need not be the counterpart; Unity
			// returns the clone of the very component passed in.
			return copy.GetComponent(original.GetType()) as T;
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
		{
			GameObject source = original as GameObject ?? (original as Component).gameObject;
			GameObject copy = Clone(source, parent);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Activate(copy);
			if (original is GameObject)
				return copy as T;
			return copy.GetComponent(original.GetType()) as T;
		}

		// An Instantiate clone is named "<name>(Clone)", and references inside the copied hierarchy
		// point at the copies.
		static GameObject Clone(GameObject source, Transform parent)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(source, map, parent);
			copy.name = source.name + "(Clone)";
			foreach (Object made in map.Values)
			{
				if (!(made is MonoBehaviour))
					continue;
				for (Type type = made.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
				{
					foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object value = field.GetValue(made);
						if (value is Object && map.ContainsKey((Object)value))
							field.SetValue(made, map[(Object)value]);
					}
				}
			}
			return copy;
		}

		static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map, Transform parent)
		{
			GameObject copy = new GameObject(source.name);
			copy.active = source.activeSelf;
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.SetParentLocal(parent);
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component component in source.components)
			{
				if (component is Transform)
					continue;
				// Every field is copied as it is, including private and unserialized ones, and
				// lists or arrays are shared with the original; Unity's Instantiate copies only
				// serialized fields and gives serialized lists their own copies.
				Component clone = (Component)component.ShallowCopy();
				clone.gameObject = copy;
				if (clone is MonoBehaviour)
					((MonoBehaviour)clone).ResetLifecycle();
				copy.components.Add(clone);
				map[component] = clone;
			}
			foreach (Transform child in source.transform.children.ToArray())
				CloneTree(child.gameObject, map, copy.transform);
			return copy;
		}

		public static void Destroy(Object obj)
		{
			// Destruction happens at once here, as DestroyImmediate does in Unity; Unity's Destroy
			// waits until after the current frame's update loop.
			if (!obj)
				return;
			if (obj is GameObject)
				Engine.DestroyObject((GameObject)obj);
			else if (obj is Component)
			{
				Component component = (Component)obj;
				// OnDisable is sent here even to a disabled script, and OnDestroy is never sent;
				// Unity sends OnDisable only to enabled scripts and then calls OnDestroy.
				if (component is MonoBehaviour && component.gameObject.activeInHierarchy)
					Engine.Send((MonoBehaviour)component, "OnDisable");
				component.gameObject.components.Remove(component);
				component.destroyed = true;
			}
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (GameObject go in Engine.objects.ToArray())
			{
				if (!go.activeInHierarchy)
					continue;
				T found = go.GetComponent<T>();
				if (found != null)
					return found;
			}
			return null;
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool active = true;
		readonly Transform ownTransform;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			ownTransform = new Transform();
			ownTransform.gameObject = this;
			components.Add(ownTransform);
			Engine.objects.Add(this);
		}

		public Transform transform { get { return ownTransform; } }

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && !destroyed && (ownTransform.parent == null || ownTransform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (active == value)
				return;
			bool before = activeInHierarchy;
			active = value;
			if (before != activeInHierarchy)
				Engine.ActiveChanged(this, !before);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour && activeInHierarchy)
				Engine.Wake((MonoBehaviour)(object)component);
			return component;
		}

		public T GetComponent<T>()
		{
			foreach (Component component in components)
				if (component is T)
					return (T)(object)component;
			return default(T);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component component in components)
				if (type.IsInstanceOfType(component))
					return component;
			return null;
		}

		public T[] GetComponentsInChildren<T>()
		{
			List<T> found = new List<T>();
			Collect(this, found);
			return found.ToArray();
		}

		static void Collect<T>(GameObject go, List<T> found)
		{
			foreach (Component component in go.components)
				if (component is T)
					found.Add((T)(object)component);
			foreach (Transform child in go.transform.children)
				if (child.gameObject.activeSelf)
					Collect(child.gameObject, found);
		}

		// Finds only active objects, as the engine does.
		public static GameObject Find(string name)
		{
			// A name containing '/' is compared as a whole here, while Unity walks it as a path
			// through the hierarchy.
			foreach (GameObject go in Engine.objects)
				if (go.name == name && go.activeInHierarchy)
					return go;
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }

		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value)
					return;
				isEnabled = value;
				MonoBehaviour script = this as MonoBehaviour;
				if (script != null && script.awoken && gameObject.activeInHierarchy)
					Engine.Send(script, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal Stack<IEnumerator> steps = new Stack<IEnumerator>();
		internal float waitUntil;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		internal void ResetLifecycle()
		{
			awoken = false;
			started = false;
		}

		// Invoke reaches private methods and matches the name exactly.
		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new Engine.Pending { target = this, method = methodName, due = Time.time + time, order = Engine.invokeOrder++ });
		}

		public void CancelInvoke(string methodName)
		{
			Engine.invokes.RemoveAll(p => p.target == (object)this && p.method == methodName);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine((IEnumerator)Engine.Call(this, methodName));
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine { owner = this };
			coroutine.steps.Push(routine);
			if (Engine.Advance(coroutine))
				Engine.coroutines.Add(coroutine);
			return coroutine;
		}
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				// The world position, rotation and scale stay as they were.
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				Vector3 worldScale = lossyScale;
				bool before = gameObject.activeInHierarchy;
				SetParentLocal(value);
				position = worldPosition;
				rotation = worldRotation;
				Vector3 parentScale = value == null ? Vector3.one : value.lossyScale;
				localScale = new Vector3(worldScale.x / parentScale.x, worldScale.y / parentScale.y, worldScale.z / parentScale.z);
				if (before != gameObject.activeInHierarchy)
					Engine.ActiveChanged(gameObject, !before);
			}
		}

		internal void SetParentLocal(Transform value)
		{
			if (parentTransform != null)
				parentTransform.children.Remove(this);
			parentTransform = value;
			if (value != null)
				value.children.Add(this);
		}

		public Vector3 lossyScale
		{
			get
			{
				if (parentTransform == null)
					return localScale;
				Vector3 p = parentTransform.lossyScale;
				return new Vector3(p.x * localScale.x, p.y * localScale.y, p.z * localScale.z);
			}
		}

		public Vector3 position
		{
			get
			{
				if (parentTransform == null)
					return localPosition;
				Vector3 s = parentTransform.lossyScale;
				return parentTransform.position + parentTransform.rotation * new Vector3(localPosition.x * s.x, localPosition.y * s.y, localPosition.z * s.z);
			}
			set
			{
				if (parentTransform == null)
				{
					localPosition = value;
					return;
				}
				Vector3 s = parentTransform.lossyScale;
				Vector3 local = Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
				localPosition = new Vector3(local.x / s.x, local.y / s.y, local.z / s.z);
			}
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 localEulerAngles
		{
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value); }
		}

		public Vector3 up { get { return rotation * Vector3.up; } }

		public Vector3 right { get { return rotation * Vector3.right; } }

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) { return children[index]; }

		/// <summary>
		/// Only direct children are searched, and a path such as "a/b" is compared as a whole,
		/// unlike Unity, which follows the path down the hierarchy.
		/// </summary>
		public Transform Find(string childName)
		{
			foreach (Transform child in children)
				if (child.name == childName)
					return child;
			return null;
		}

		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }

		public Vector3 TransformDirection(float x, float y, float z) { return rotation * new Vector3(x, y, z); }

		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is ignored, so AddComponent adds nothing alongside the script; Unity adds the
		/// required component when it is missing.
		/// </summary>
		public RequireComponent(Type type) { }
	}
}
