/*
 * Clears every listed particle system whenever the object is enabled, so a reused effect starts
 * without leftover particles.
 */
using UnityEngine;

public class PtcClear : MonoBehaviour {
	public ParticleSystem[] ps;
	
	void OnEnable() {
		foreach(var oPS in ps) {
			oPS.Clear();
		}
	}

}
