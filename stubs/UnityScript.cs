// Stand-in for UnityScript's runtime library (UnityScript.Lang): only what the scripts call.
namespace UnityScript.Lang {
	public static class UnityBuiltins {
		public static float parseFloat (int value) {
			return value;
		}
	}
}
