/*
 * The OK button closes the daily reward menu through UIMenuControl.outMenu.
 */
using UnityEngine;

public class DailyRewardControl : UIMenuControl
{
	public DailyRewardControl()
	{
	}
	
	public void buttonAct_OK()
	{
		UIMenuControl.outMenu();
	}
}
