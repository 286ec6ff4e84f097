// A plain stand-in for the Unity engine that lets the scripts run here.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		/// <summary>
		/// Only null converts to false here; Unity's conversion is also false for a destroyed
		/// object.
		/// </summary>
		public static implicit operator bool(Object o) => o is not null;
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component { }

	public class GameObject : Object
	{
		internal static readonly List<GameObject> scene = new();
		readonly List<Component> components = new();
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public void SendMessage(string methodName)
		{
			// Every component with a method of that name is called, without arguments; where none
			// has one, nothing happens, while Unity by default logs an error.
			foreach (var component in components.ToList())
				component.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)?.Invoke(component, null);
		}
	}

	public class Transform : Component
	{
		public Vector3 position, localScale = new Vector3(1, 1, 1);
		/// <summary>
		/// Setting parent moves nothing here: position stays as set, while in Unity a child's world
		/// position follows its parent.
		/// </summary>
		public Transform parent;
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public float this[int i] => i == 0 ? x : i == 1 ? y : z;
		public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
	}

	public struct RaycastHit { public Vector3 point; }

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			direction = direction * (1 / direction.magnitude);
			hitInfo = default;
			float nearest = float.PositiveInfinity;
			foreach (var box in GameObject.scene.Where(g => g.GetComponent<BoxCollider>()).Select(g => g.transform))
			{
				float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
				for (int i = 0; i < 3; i++)
				{
					float half = Math.Abs(box.localScale[i]) / 2;
					float t1 = (box.position[i] - half - origin[i]) / direction[i];
					float t2 = (box.position[i] + half - origin[i]) / direction[i];
					enter = Math.Max(enter, Math.Min(t1, t2));
					exit = Math.Min(exit, Math.Max(t1, t2));
				}
				if (enter >= 0 && enter <= exit && enter <= maxDistance && enter < nearest)
				{
					nearest = enter;
					hitInfo.point = origin + direction * enter;
				}
			}
			return nearest <= maxDistance;
		}
	}

	public class BoxCollider : Component { public bool isTrigger; }

	public class AudioClip : Object { public float length; }

	public class AudioSource : Component
	{
		public AudioClip clip;
		float end;
		public bool isPlaying => clip && Time.time < end;
		public void Play() { if (clip) end = Time.time + clip.length; }
	}

	public class AnimationClip : Object { }

	public class Animation : Component
	{
		string playing;
		public void Play(string animation) => playing = animation;
		public bool IsPlaying(string name) => playing == name;
	}

	public class Animator : Component
	{
		readonly Dictionary<string, bool> bools = new();
		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.GetValueOrDefault(name);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Random
	{
		static readonly System.Random random = new();
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Time { public static float time, deltaTime; }
}
