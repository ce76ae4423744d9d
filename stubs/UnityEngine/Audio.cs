// Stand-in for the Unity engine (UnityEngine.AudioSource, AudioClip, AudioListener): silent playback state.
namespace UnityEngine
{
	public partial class AudioClip : Object
	{
		public float length { get; set; }
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool _3D, bool stream)
		{
			return new AudioClip { name = name, length = frequency > 0 ? (float)lengthSamples / frequency : 0f };
		}
	}

	public partial class AudioSource : Behaviour
	{
		double endsAt = -1;
		public AudioClip clip;
		public float volume = 1f, pitch = 1f;
		public bool loop, mute, playOnAwake = true;
		/// Playing until the clip's length of game time has passed (for ever when looping).
		public bool isPlaying { get { return endsAt >= 0 && (loop || Time.scaledTime < endsAt); } }
		public void Play() { endsAt = Time.scaledTime + (clip == null ? 0f : clip.length); }
		public void Stop() { endsAt = -1; }
		public void PlayOneShot(AudioClip oneShot) { }
		public void PlayOneShot(AudioClip oneShot, float volumeScale) { }
		internal override void onEnabled() { if (playOnAwake && clip != null) Play(); }
		internal override void onDisabled() { Stop(); }
	}

	public static partial class AudioListener
	{
		public static float volume = 1f;
	}
}
