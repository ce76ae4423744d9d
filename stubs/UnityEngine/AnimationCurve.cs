// Stand-in for the Unity engine (UnityEngine.AnimationCurve, Keyframe): keys evaluated linearly between, clamped outside.
namespace UnityEngine
{
	public partial struct Keyframe
	{
		internal float time, value;
		internal Keyframe(float time, float value) { this.time = time; this.value = value; }
	}

	public partial class AnimationCurve
	{
		Keyframe[] keyList;
		public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }
		Keyframe[] keys
		{
			get { return (Keyframe[])keyList.Clone(); }
			set { keyList = (Keyframe[])value.Clone(); System.Array.Sort(keyList, (a, b) => a.time.CompareTo(b.time)); }
		}
		public int AddKey(float time, float value) { Keyframe[] k = keys; System.Array.Resize(ref k, k.Length + 1); k[k.Length - 1] = new Keyframe(time, value); keys = k; return k.Length - 1; }
		public float Evaluate(float time)
		{
			if (keyList.Length == 0) return 0f;
			if (time <= keyList[0].time) return keyList[0].value;
			for (int i = 1; i < keyList.Length; i++)
				if (time <= keyList[i].time)
				{
					Keyframe a = keyList[i - 1], b = keyList[i];
					// Interpolates linearly between neighbouring keys, while Unity's curves use
					// each key's tangents.
					return b.time > a.time ? a.value + (b.value - a.value) * (time - a.time) / (b.time - a.time) : b.value;
				}
			return keyList[keyList.Length - 1].value;
		}
	}
}
