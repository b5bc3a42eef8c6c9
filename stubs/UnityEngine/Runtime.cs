// Stand-in for Unity 4's UnityEngine runtime (Time, Debug, Random, Input, Animator, audio, sprites, fonts, Resources)
// and for the engine's frame loop (Engine), which the host drives. Not Unity.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	// The scene and its frame loop: what Unity's player does between frames.
	public static class Engine
	{
		public static List<GameObject> objects = new List<GameObject>();
		internal static List<GameObject> m_lstPendingDestroy = new List<GameObject>();

		// Empties the scene and starts again at frame 0.
		public static void Reset()
		{
			objects.Clear();
			m_lstPendingDestroy.Clear();
			Time.frameCount = 0;
			Random.seed = 0;
		}

		// One frame: Start for new behaviours, FixedUpdate, a physics step, Update, pending destroys.
		public static void Step()
		{
			List<MonoBehaviour> lstBehaviours = new List<MonoBehaviour>();
			foreach(GameObject goObject in objects)
				lstBehaviours.AddRange(goObject.m_lstComponents.OfType<MonoBehaviour>());

			foreach(MonoBehaviour mbBehaviour in lstBehaviours)
			{
				if(!mbBehaviour.m_bStarted)
				{
					mbBehaviour.m_bStarted = true;
					mbBehaviour.SendMessage("Start", null);
				}
			}
			Send(lstBehaviours, "FixedUpdate");
			Physics2D.Simulate();
			Send(lstBehaviours, "Update");

			foreach(GameObject goDestroyed in m_lstPendingDestroy)
				objects.RemoveAll(go => IsWithin(go.transform, goDestroyed.transform));
			m_lstPendingDestroy.Clear();
			Time.frameCount++;
		}

		private static void Send(List<MonoBehaviour> a_lstBehaviours, string a_Message)
		{
			foreach(MonoBehaviour mbBehaviour in a_lstBehaviours)
			{
				if(!m_lstPendingDestroy.Contains(mbBehaviour.gameObject))
					mbBehaviour.SendMessage(a_Message, null);
			}
		}

		private static bool IsWithin(Transform a_Transform, Transform a_Ancestor)
		{
			return a_Transform == a_Ancestor || (a_Transform.parent != null && IsWithin(a_Transform.parent, a_Ancestor));
		}
	}

	public static class Time
	{
		public static int frameCount { get; internal set; }
		public static float deltaTime { get { return 1.0f / 60.0f; } }
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			System.Console.Error.WriteLine(message);
		}
	}

	public static class Random
	{
		private static System.Random s_Generator = new System.Random(0);

		public static int seed { set { s_Generator = new System.Random(value); } }
		public static float value { get { return (float)s_Generator.NextDouble(); } }

		public static float Range(float min, float max)
		{
			return min + (max - min) * value;
		}
	}

	// Reads what the host set for the frame.
	public static class Input
	{
		private static Dictionary<string, float> s_dicAxes = new Dictionary<string, float>();
		private static HashSet<string> s_setHeld = new HashSet<string>();
		private static HashSet<string> s_setDown = new HashSet<string>();

		public static float GetAxis(string axisName)
		{
			float fValue;
			return s_dicAxes.TryGetValue(axisName, out fValue) ? fValue : 0.0f;
		}

		public static bool GetButton(string buttonName) { return s_setHeld.Contains(buttonName); }
		public static bool GetButtonDown(string buttonName) { return s_setDown.Contains(buttonName); }

		public static void SetAxis(string axisName, float value)
		{
			s_dicAxes[axisName] = value;
		}

		public static void SetButton(string buttonName, bool held, bool down)
		{
			if(held) s_setHeld.Add(buttonName); else s_setHeld.Remove(buttonName);
			if(down) s_setDown.Add(buttonName); else s_setDown.Remove(buttonName);
		}
	}

	public class Animator : Component
	{
		private Dictionary<string, object> m_dicParameters = new Dictionary<string, object>();

		public void SetBool(string name, bool value) { m_dicParameters[name] = value; }
		public void SetFloat(string name, float value) { m_dicParameters[name] = value; }
		public void SetTrigger(string name) { m_dicParameters[name] = true; }
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool isPlaying;

		public void Play()
		{
			isPlaying = clip != null;
		}
	}

	public class SpriteRenderer : Component
	{
		public Color color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
	}

	public class Font : Object
	{
	}

	public class GUIStyle
	{
		public Font font;
	}

	// No assets are shipped: Load gives null, as Unity does for a missing one.
	public static class Resources
	{
		public static Object Load(string path)
		{
			return null;
		}
	}
}
