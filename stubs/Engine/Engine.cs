// Stand-in for the game engine's player loop (UnityEngine): the host's part that the engine does and
// the scripts never call. A test or the example advances the frame loop, sets input, loads scenes
// and clears everything between runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Pending
		{
			public MonoBehaviour target;
			public string method;
			public float due;
			public long order;
		}

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Pending> invokes = new List<Pending>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static long invokeOrder;
		static Dictionary<string, Action> sceneBuilders = new Dictionary<string, Action>();
		static string sceneToLoad;

		// The last scene that the scripts asked for and the host loaded.
		public static string LoadedScene { get; private set; }

		// Set by Application.Quit, cleared by Application.CancelQuit.
		public static bool QuitRequested { get; internal set; }

		public static void RegisterScene(string sceneName, Action build)
		{
			sceneBuilders[sceneName] = build;
		}

		// Clears objects, timers, coroutines, tweens, input, PlayerPrefs and registered scenes.
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray())
				go.destroyed = true;
			objects.Clear();
			invokes.Clear();
			coroutines.Clear();
			sceneBuilders.Clear();
			sceneToLoad = null;
			LoadedScene = null;
			QuitRequested = false;
			PlayerPrefs.DeleteAll();
			Input.Clear();
			Time.Reset();
			Random.InitState(1);
			AudioListener.pause = false;
		}

		// Removes the previous scene's objects and builds the new one with what the host registered.
		public static void LoadScene(string sceneName)
		{
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null)
					DestroyObject(go);
			invokes.Clear();
			coroutines.Clear();
			LoadedScene = sceneName;
			Action build;
			if (sceneBuilders.TryGetValue(sceneName, out build))
				build();
		}

		internal static void RequestLoad(string sceneName)
		{
			sceneToLoad = sceneName;
		}

		// Runs the frame loop for the given time in steps of dt seconds.
		public static void Run(float seconds, float dt = 0.02f)
		{
			for (float passed = 0; passed < seconds - 0.0001f; passed += dt)
				Step(dt);
		}

		// One frame: Start, FixedUpdate, Update, Invoke timers, coroutines, LateUpdate, then the end of
		// frame (input and a scene load that was asked for).
		public static void Step(float dt = 0.02f)
		{
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour script in Live())
			{
				if (!script.started && Runs(script))
				{
					script.started = true;
					Send(script, "Start");
				}
			}
			Message("FixedUpdate");
			Message("Update");
			RunInvokes();
			RunCoroutines();
			Message("LateUpdate");
			Input.EndFrame();
			if (sceneToLoad != null)
			{
				string sceneName = sceneToLoad;
				sceneToLoad = null;
				LoadScene(sceneName);
			}
		}

		// Calls a method by name on the object's scripts, as an animation event does.
		public static void SendMessage(GameObject target, string methodName, params object[] args)
		{
			foreach (Component component in target.components.ToArray())
			{
				MonoBehaviour script = component as MonoBehaviour;
				if (script != null && Find(script.GetType(), methodName) != null)
					Call(script, methodName, args);
			}
		}

		static List<MonoBehaviour> Live()
		{
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
				foreach (Component component in go.components.ToArray())
					if (component is MonoBehaviour)
						scripts.Add((MonoBehaviour)component);
			return scripts;
		}

		static bool Runs(MonoBehaviour script)
		{
			return script && script.awoken && script.enabled && script.gameObject.activeInHierarchy;
		}

		static void Message(string message)
		{
			foreach (MonoBehaviour script in Live())
				if (script.started && Runs(script))
					Send(script, message);
		}

		static void RunInvokes()
		{
			while (true)
			{
				Pending next = null;
				foreach (Pending pending in invokes)
					if (pending.due <= Time.time + 0.00001f && (next == null || pending.due < next.due || (pending.due == next.due && pending.order < next.order)))
						next = pending;
				if (next == null)
					return;
				invokes.Remove(next);
				if (next.target)
					Call(next.target, next.method);
			}
		}

		static void RunCoroutines()
		{
			foreach (Coroutine coroutine in coroutines.ToArray())
			{
				if (!coroutine.owner || !coroutine.owner.gameObject.activeInHierarchy)
				{
					coroutines.Remove(coroutine);
					continue;
				}
				if (coroutine.waitUntil > Time.time + 0.00001f)
					continue;
				if (!Advance(coroutine))
					coroutines.Remove(coroutine);
			}
		}

		// Runs the coroutine to its next yield; false when it has finished.
		internal static bool Advance(Coroutine coroutine)
		{
			while (coroutine.steps.Count > 0)
			{
				IEnumerator top = coroutine.steps.Peek();
				if (!top.MoveNext())
				{
					coroutine.steps.Pop();
					continue;
				}
				object yielded = top.Current;
				if (yielded is IEnumerator)
				{
					coroutine.steps.Push((IEnumerator)yielded);
					continue;
				}
				coroutine.waitUntil = yielded is WaitForSeconds ? Time.time + ((WaitForSeconds)yielded).seconds : 0;
				return true;
			}
			return false;
		}

		internal static void Wake(MonoBehaviour script)
		{
			script.awoken = true;
			Send(script, "Awake");
			if (script.enabled && script.gameObject.activeInHierarchy && !script.destroyed)
				Send(script, "OnEnable");
		}

		internal static void Activate(GameObject go)
		{
			if (go.activeInHierarchy)
				ActiveChanged(go, true);
		}

		internal static void ActiveChanged(GameObject go, bool nowActive)
		{
			foreach (Component component in go.components.ToArray())
			{
				MonoBehaviour script = component as MonoBehaviour;
				if (script == null || script.destroyed)
					continue;
				if (nowActive)
				{
					if (!script.awoken)
						Wake(script);
					else if (script.enabled)
						Send(script, "OnEnable");
				}
				else if (script.awoken && script.enabled)
				{
					Send(script, "OnDisable");
					coroutines.RemoveAll(c => c.owner == (object)script);
				}
				// A script may switch its own object off again while it wakes.
				if (go.activeInHierarchy != nowActive)
					return;
			}
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.activeSelf)
					ActiveChanged(child.gameObject, nowActive);
		}

		internal static void DestroyObject(GameObject go)
		{
			if (go.activeInHierarchy)
				ActiveChanged(go, false);
			MarkDestroyed(go);
			if (go.transform.parent != null)
				go.transform.parent.children.Remove(go.transform);
		}

		static void MarkDestroyed(GameObject go)
		{
			go.destroyed = true;
			objects.Remove(go);
			foreach (Component component in go.components)
				component.destroyed = true;
			foreach (Transform child in go.transform.children.ToArray())
				MarkDestroyed(child.gameObject);
		}

		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		static MethodInfo Find(Type type, string methodName)
		{
			string key = type.FullName + "." + methodName;
			MethodInfo method;
			if (methods.TryGetValue(key, out method))
				return method;
			for (Type t = type; t != null && method == null; t = t.BaseType)
			{
				foreach (MethodInfo candidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (candidate.Name == methodName)
						method = candidate;
			}
			methods[key] = method;
			return method;
		}

		internal static void Send(MonoBehaviour script, string message)
		{
			if (Find(script.GetType(), message) != null)
				Call(script, message);
		}

		// Calls a method by its exact name, private ones included; a missing name is an error.
		internal static object Call(MonoBehaviour script, string methodName, params object[] args)
		{
			MethodInfo method = Find(script.GetType(), methodName);
			if (method == null)
				throw new MissingMethodException(script.GetType().Name, methodName);
			ParameterInfo[] parameters = method.GetParameters();
			object[] values = new object[parameters.Length];
			for (int i = 0; i < parameters.Length; i++)
			{
				if (i < args.Length)
					values[i] = args[i] is IConvertible && parameters[i].ParameterType.IsPrimitive ? Convert.ChangeType(args[i], parameters[i].ParameterType) : args[i];
				else
					values[i] = parameters[i].HasDefaultValue ? parameters[i].DefaultValue : null;
			}
			try
			{
				return method.Invoke(script, values);
			}
			catch (TargetInvocationException e)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}
	}
}
