// Plain stand-in for the Unity engine: only the members the plug-in and the game use.
namespace UnityEngine
{
	public class Object
	{
		public string name = "";

		public static void Destroy(Object obj)
		{
		}
	}

	public class MonoBehaviour : Object
	{
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject, new()
		{
			return new T();
		}
	}
}
