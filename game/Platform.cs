using UnityEngine;

namespace game
{
	/// <summary>
	/// Asset bundles are built per platform; Assets puts this folder name after Settings.DLC_HTTP_ROOT.
	/// </summary>
	public static class Platform
	{
		public static string BundlePrefix
		{
			get
			{
				if (Application.platform == RuntimePlatform.Android)
					return "android";
				if (Application.platform == RuntimePlatform.IPhonePlayer)
					return "ios";
				return "standalone";
			}
		}
	}
}
