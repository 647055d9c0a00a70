// Stand-in for the Unity engine's plain components and assets, and for PlayerPrefs: only what the
// game's scripts call. What would be heard or animated is printed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Component
	{
	}

	public class ParticleSystem : Component
	{
	}

	public class AnimationCurve
	{
	}

	public class Sprite : Object
	{
	}

	public class CanvasGroup : Component
	{
		public float alpha = 1;
	}

	public class AudioClip : Object
	{
		public AudioClip(string name)
		{
			this.name = name;
		}
	}

	public class AudioSource : Component
	{
		public AudioClip clip;

		public void Play()
		{
			Engine.Print("Audio: " + clip.name);
		}
	}

	public class Animator : Component
	{
		public void SetTrigger(string name)
		{
			Engine.Print("Animator " + gameObject.name + ": " + name);
		}
	}

	/// <summary>
	/// Kept in a text file of key=value lines, written on each Set: the path is in the environment
	/// variable PLAYERPREFS_PATH, else playerprefs.txt in the working folder.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;

		static string Path
		{
			get { return Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? "playerprefs.txt"; }
		}

		internal static void Reload()
		{
			values = null;
		}

		static Dictionary<string, string> Values()
		{
			if (values == null)
			{
				values = new Dictionary<string, string>();
				var lines = File.Exists(Path) ? File.ReadAllLines(Path) : new string[0];
				foreach (var line in lines.Where(l => l.Contains("=")))
				{
					values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
				}
			}
			return values;
		}

		static void Set(string key, string value)
		{
			Values()[key] = value;
			File.WriteAllLines(Path, values.Select(p => p.Key + "=" + p.Value));
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			string value;
			int result;
			return Values().TryGetValue(key, out value) && int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out result) ? result : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue = 0)
		{
			string value;
			float result;
			return Values().TryGetValue(key, out value) && float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out result) ? result : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Set(key, value.ToString(CultureInfo.InvariantCulture));
		}

		public static void SetFloat(string key, float value)
		{
			Set(key, value.ToString("R", CultureInfo.InvariantCulture));
		}
	}
}

namespace UnityEngine.Serialization
{
	[AttributeUsage(AttributeTargets.Field)]
	public class FormerlySerializedAsAttribute : Attribute
	{
		public FormerlySerializedAsAttribute(string oldName)
		{
		}
	}
}
