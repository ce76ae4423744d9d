using UnityEngine;

/// <summary>
/// Background sound: startup plays the object's AudioSource in a loop, quit stops it.
/// </summary>
public class DCAudioControl : DCObject {
	public override void	startup() {
		base.startup();
		if(audio != null) {
			audio.loop = true;
			audio.Play();
		}
	}

	public override void	quit() {
		if(audio != null)	audio.Stop();
		base.quit();
	}
}
