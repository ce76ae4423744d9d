using UnityEngine;

public class ADButton : DCAnimSimpleObject {

	// Use this for initialization
	public override void startup() {
		base.startup();
	}
}
