using UnityEngine;

namespace AssetBundles
{
	public class Utility
	{
		/// <summary>
		/// The folder the asset bundles of this platform are kept under on the server.
		/// </summary>
		public static string GetPlatformName()
		{
			switch (Application.platform)
			{
				case RuntimePlatform.Android:
					return "Android";
				case RuntimePlatform.IPhonePlayer:
					return "iOS";
				case RuntimePlatform.WindowsPlayer:
				case RuntimePlatform.WindowsEditor:
					return "Windows";
				case RuntimePlatform.OSXPlayer:
				case RuntimePlatform.OSXEditor:
					return "OSX";
				default:
					return Application.platform.ToString();
			}
		}
	}
}
