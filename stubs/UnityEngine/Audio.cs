// Stand-in for the Unity engine (UnityEngine.AudioSource, AudioClip, AudioListener): nothing is played.
namespace UnityEngine
{
	public partial class AudioClip : Object
	{
	}

	public partial class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public void Play() { }
		public void Stop() { }
	}

	public static partial class AudioListener
	{
		public static float volume = 1f;
	}
}
