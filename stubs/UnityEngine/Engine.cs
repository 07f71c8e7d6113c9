// Stand-in for the Unity engine's player loop: what Unity does each frame, called by the host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		private class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float resumeAt;
		}

		internal static readonly List<Object> toDestroy = new List<Object>();
		private static readonly List<Routine> routines = new List<Routine>();
		private static readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();
		private static readonly Type[] audioFilterArguments = { typeof(float[]), typeof(int) };

		// The last buffer pulled from an OnAudioFilterRead: there is no audio device to play it.
		public static readonly float[] audioBuffer = new float[2048];

		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Time.realtimeSinceStartup += deltaTime;

			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach(GameObject go in GameObject.all.ToArray())
			{
				foreach(Component component in go.components)
				{
					if(component is MonoBehaviour) behaviours.Add((MonoBehaviour)component);
				}
			}
			foreach(MonoBehaviour behaviour in behaviours)
			{
				if(behaviour.enabledNow && !behaviour.started)
				{
					behaviour.started = true;
					Send(behaviour, "Start");
				}
			}
			foreach(MonoBehaviour behaviour in behaviours)
			{
				if(behaviour.enabledNow && behaviour.started) Send(behaviour, "Update");
			}
			foreach(MonoBehaviour behaviour in behaviours)
			{
				// Unity calls OnAudioFilterRead on the audio thread with buffers sized by the
				// device. Here it runs once per frame on the caller's thread, always with this
				// 2048-float buffer and 2 channels.
				if(behaviour.enabledNow) Send(behaviour, "OnAudioFilterRead", audioFilterArguments, audioBuffer, 2);
			}
			foreach(Routine routine in routines.ToArray())
			{
				if(routine.owner.enabledNow && Time.time < routine.resumeAt) continue;
				if(!routine.owner.enabledNow || !Step(routine)) routines.Remove(routine);
			}
			foreach(Object obj in toDestroy.ToArray()) Object.DestroyImmediate(obj);
			toDestroy.Clear();
		}

		public static void Clear()
		{
			foreach(GameObject go in GameObject.all.ToArray()) Object.DestroyImmediate(go);
			routines.Clear();
			toDestroy.Clear();
			Time.time = Time.realtimeSinceStartup = 0f;
		}

		internal static void Enable(MonoBehaviour behaviour)
		{
			if(!behaviour.awoken)
			{
				behaviour.awoken = true;
				Send(behaviour, "Awake");
			}
			if(!behaviour.enabledNow && behaviour.gameObject.activeInHierarchy)
			{
				behaviour.enabledNow = true;
				Send(behaviour, "OnEnable");
			}
		}

		internal static void Activate(GameObject go)
		{
			foreach(Component component in go.components.ToArray())
			{
				if(!go.activeInHierarchy) return;
				if(component is MonoBehaviour) Enable((MonoBehaviour)component);
			}
			foreach(Transform child in go.transform.children.ToArray())
			{
				if(child.gameObject.activeInHierarchy) Activate(child.gameObject);
			}
		}

		internal static void Deactivate(GameObject go)
		{
			foreach(Component component in go.components.ToArray())
			{
				MonoBehaviour behaviour = component as MonoBehaviour;
				if(behaviour == null || !behaviour.enabledNow) continue;
				behaviour.enabledNow = false;
				Send(behaviour, "OnDisable");
			}
			foreach(Transform child in go.transform.children.ToArray()) Deactivate(child.gameObject);
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine routine = new Routine { owner = owner, body = body };
			if(Step(routine)) routines.Add(routine);
		}

		private static bool Step(Routine routine)
		{
			// Unity keeps a coroutine suspended across frames until its WWW finishes; here the
			// caller's thread blocks on the request before the next step.
			WWW www = routine.body.Current as WWW;
			if(www != null) www.Wait();
			if(!routine.body.MoveNext()) return false;
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.resumeAt = wait != null ? Time.time + wait.seconds : 0f;
			return true;
		}

		// Messages are found as Unity finds them: by name, private ones and those of base classes too.
		internal static object Send(MonoBehaviour behaviour, string message, Type[] argumentTypes = null, params object[] arguments)
		{
			string key = behaviour.GetType().FullName + "." + message;
			MethodInfo method;
			if(!messages.TryGetValue(key, out method))
			{
				for(Type type = behaviour.GetType(); method == null && type != null; type = type.BaseType)
				{
					method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, argumentTypes ?? Type.EmptyTypes, null);
				}
				messages[key] = method;
			}
			return method == null ? null : method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, argumentTypes == null ? null : arguments, null);
		}
	}
}
