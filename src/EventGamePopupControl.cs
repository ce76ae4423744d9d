/*
 * Popup whose start button moves the game to the event start step and then closes the popup.
 */
using UnityEngine;

public class EventGamePopupControl : DCAnimSimpleObject {


	public void buttonAct_start()
	{
	
		GameControl.Instance.nextGameStep(DCGameStep.eventStart);
		quit();
	}
	
}
