// Stand-in for the Unity engine's services: time, random, log, PlayerPrefs, device info, WWW.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		/// <summary>
		/// Unity reports wall-clock time since startup; here it advances only by each
		/// Engine.Frame's deltaTime.
		/// </summary>
		public static float realtimeSinceStartup { get; internal set; }
	}

	public static class Random
	{
		private static readonly System.Random random = new System.Random();

		public static float value
		{
			get { return (float)random.NextDouble(); }
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("ERROR: " + message);
		}

		public static void DrawRay(Vector3 start, Vector3 dir)
		{
		}
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		private static T Get<T>(string key, T defaultValue)
		{
			object value;
			return prefs.TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			return Get(key, defaultValue);
		}

		public static float GetFloat(string key, float defaultValue = 0f)
		{
			return Get(key, defaultValue);
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return Get(key, defaultValue);
		}

		public static void SetInt(string key, int value)
		{
			prefs[key] = value;
		}

		public static void SetFloat(string key, float value)
		{
			prefs[key] = value;
		}

		public static void SetString(string key, string value)
		{
			prefs[key] = value;
		}

		public static void DeleteAll()
		{
			prefs.Clear();
		}
	}

	public static class SystemInfo
	{
		/// <summary>
		/// Unity returns a hashed device identifier; this stub returns the machine name, which
		/// every machine with that name shares.
		/// </summary>
		public static string deviceUniqueIdentifier
		{
			get { return Environment.MachineName; }
		}
	}

	// An HTTP GET; a coroutine that yields it goes on when the answer is there.
	public class WWW
	{
		private readonly Task<string> request;

		public WWW(string url)
		{
			request = new HttpClient().GetStringAsync(url);
		}

		internal void Wait()
		{
			((IAsyncResult)request).AsyncWaitHandle.WaitOne();
		}

		public string text
		{
			get { return request.IsCompletedSuccessfully ? request.Result : ""; }
		}

		public string error
		{
			get { return request.IsCompletedSuccessfully ? null : request.Exception == null ? "timed out" : request.Exception.InnerException.Message; }
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute
	{
	}
}
