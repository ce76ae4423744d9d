// Stand-in for the Unity engine (UnityEngine.ParticleSystem): plays for a second; no particles.
namespace UnityEngine
{
	public partial class ParticleSystem : Component
	{
		double endsAt = -1;
		public bool isPlaying { get { return endsAt >= 0 && Time.scaledTime < endsAt; } }
		/// Unity's particle system always has its renderer; it is added here when first asked for.
		public new Renderer renderer { get { return go.renderer ?? go.AddComponent<Renderer>(); } }
		public void Play() { endsAt = Time.scaledTime + 1; }
		/// The stand-in draws no particles, so there are none to clear.
		public void Clear() { }
	}
}
