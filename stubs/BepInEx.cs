// Plain stand-in for the BepInEx mod loader: only the members the plug-in uses.
using System;

namespace BepInEx
{
	public class BepInPlugin : Attribute
	{
		public BepInPlugin(string guid, string name, string version)
		{
		}
	}

	public class BaseUnityPlugin : UnityEngine.MonoBehaviour
	{
	}
}
