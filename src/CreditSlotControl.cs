/*
 * Shows ruby and coin totals, and startup subscribes them to credit updates. Buttons open the shop
 * on the matching tab. The anchor to follow may arrive by objectPass before Awake has fetched
 * DCLinkPosition, so it is held in notYetAllocAnchor and applied in Awake.
 */
using UnityEngine;

public class CreditSlotControl : UIMenuControl
{
	private DCLinkPosition linkPos;
	public UILabel rubyLabel;
	public UILabel coinLable;
	
	GameObject notYetAllocAnchor = null;
	
	public void Awake()
	{
		linkPos = gameObject.GetComponent<DCLinkPosition>();
		if (notYetAllocAnchor != null)
		{
			linkPos.AnchorObj = notYetAllocAnchor;
			notYetAllocAnchor = null;
		}
	}
	
	public override void message(DCMsgType msg, object arg)
	{
		switch (msg)
		{
		case DCMsgType.objectPass:
			if (linkPos != null)
			{
				linkPos.AnchorObj = (arg as GameObject);
			}
			else
			{
				notYetAllocAnchor = (arg as GameObject);
			}
			break;
		}
	}
	
	private void updateCredit()
	{
		rubyLabel.text = GameControl.Instance.userData.RubyNum.ToString();
		coinLable.text = GameControl.Instance.userData.CoinNum.ToString();
	}
	
	public override void startup()
	{
		updateCredit();
		// From here on, every OnCreditUpdate refreshes both labels.
		GameControl.Instance.userData.OnCreditUpdate += updateCredit;
		
		base.startup();
	}
	
	public void buttonAct_rubyBuy()
	{
		ShopControl sc = DCObjectProvider.Instance.getObject(DCObjectType.shopMenu)as ShopControl;
		sc.selectTab(ShopControl.TabType.ruby);
		UIMenuControl.popMenu(DCObjectType.shopMenu);

	}
	
	public void buttonAct_coinMenu()
	{
		ShopControl sc = DCObjectProvider.Instance.getObject(DCObjectType.shopMenu)as ShopControl;
		sc.selectTab(ShopControl.TabType.coin);
		UIMenuControl.popMenu(DCObjectType.shopMenu);
	}
	
	public override void quit()
	{
		base.quit();
	}

}
