/*
 * Shows the startup argument in a label, and a null, empty or non-string argument clears the
 * label.
 */
using UnityEngine;

public class InstantMessageControl : DCAnimSimpleObject {
	public UILabel msgLabel;
	
	public override void startup (object arg) {
		var msg = arg as string;
		
		if(!string.IsNullOrEmpty(msg)) {
			msgLabel.text = msg;
		}
		else {
			msgLabel.text = string.Empty;
		}
		base.startup();
	}
}
