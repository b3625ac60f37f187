// Stand-in for Standard Assets' cross-platform input, not that package: the caller (the example,
// for a player's key) holds and releases buttons, and GetButton tells whether one is held.
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput
{
	public static class CrossPlatformInputManager
	{
		static readonly HashSet<string> held = new HashSet<string> ();

		public static bool GetButton (string name) => held.Contains (name);

		public static void SetButtonDown (string name) => held.Add (name);

		public static void SetButtonUp (string name) => held.Remove (name);
	}
}
