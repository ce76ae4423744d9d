using UnityEngine;


/// <summary>
/// Shop entry that starts a stage at a zoom step; the step comes from the numbered item ID passed
/// in on interact.
/// </summary>
public class SelectZoomControl : DCAnimSimpleObject
{
	
	
	
	/* message event can be received in UIMenuControl.cs, OnBecameTopObject
	 * override message event for purchasing
	 * when you click purchase button, the message event will be delivered
	 */
	public override void message(DCMsgType msg ,object arg )
	{
		switch(msg)
		{
		case DCMsgType.interact:
			string strArg = arg as string;
			
			UserData udata = GameControl.Instance.getUserData();
			ItemData itemData = GameControl.Instance.getItemData(strArg);
			if(udata.CoinNum < itemData.Cost)
			{
				SwitchDlgControl sdc = DCObjectProvider.Instance.getObject(DCObjectType.switchDlg) as SwitchDlgControl;
				sdc.DialogueType = SwitchDlgControl.DlgType.coinNotEnough;
				sdc.startup();
				return ;
			}else
				udata.CoinNum -= (int)itemData.Cost;
			
			// Saving happens only after coins are deducted; a shortfall returns before saving and
			// before the game step changes.
			GameControl.Instance.saveUserData();
			// The ID's numeric postfix becomes the target scale step.
			GameControl.Instance.gameInfo.TargetScaleStep = DCUtility.getPostFixOfNumberedString(strArg);
			GameControl.Instance.nextGameStep(DCGameStep.stageStart);
			
			break;
		}
	}
	
}
