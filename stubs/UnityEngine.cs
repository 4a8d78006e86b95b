// Stand-in for Unity's UnityEngine, with only what the scripts use; this is the iOS player's build.
namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor, IPhonePlayer }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.IPhonePlayer;
	}
}
