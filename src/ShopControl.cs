/*
 * Shop menu with ruby, coin and bow tabs, each a centering scroll list of ItemControl entries that
 * register themselves through objectPass messages. Every frame, Update checks which entry is
 * centered. On a change it plays a click and refreshes the item views, the description and the OK
 * label. The OK button equips an owned item, or checks the balance against the current price and
 * then opens the ShopConfirmControl dialog, which calls shopUpdate back after a purchase.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShopControl : UIMenuControl
{
	
	public UIToggle[] tabToggleList;
	
	public UICenterOnChild[] selectedObject;
	
	public enum TabType{ ruby , coin , bow, };
	public UILabel descLabel;
	public UILabel okLabel;
	
	public List<ItemControl> icList;
	
	public GameObject currentSelectionOld;
	public GameObject saleMarkObject;
	public TabType currentTab;
	
	SwitchDlgControl switchDlg;
	bool notYetSelectTab = true;
	
	public void selectTab(TabType tType)
	{
		// While the menu is inactive, the tab is only stored and flagged; OnRenderObject applies
		// it once the menu renders while active.
		if(!gameObject.activeSelf)
		{
			notYetSelectTab = true;
			currentTab = tType;
			return;
		}
		
		try
		{
			// Tab values index both arrays, so tabToggleList and selectedObject must follow the
			// TabType order: ruby, coin, bow.
			tabToggleList[(int)tType].value = true;
			currentTab = tType;
			selectedObject[(int)currentTab].Recenter();
		}catch {}
	}
	
	public void selectTab_Ruby()
	{
		selectTab(TabType.ruby);
	}
	public void selectTab_Coin()
	{
		selectTab(TabType.coin);
	}
	public void selectTab_Bow()
	{
		selectTab(TabType.bow);
	}
	
	public void itemSelectChange()
	{
		GameObject centeredObject = selectedObject[(int)currentTab].centeredObject;
		if(centeredObject == null)
			return ;
		
		// Returning on an unchanged selection keeps the per-frame poll from replaying the sound
		// and refreshing every frame.
		if(currentSelectionOld == centeredObject)
			return ;
		
		currentSelectionOld = centeredObject;
		//play Sound
		DCUtility.soundPop(gameObject,"click");
		shopUpdate();
	}
	
	public void shopUpdate()
	{
		updateItem();
		
		UserData udata = GameControl.Instance.userData;
		
		if(currentSelectionOld == null)
			return ;
		ItemControl ic = currentSelectionOld.GetComponent<ItemControl>();
		descLabel.text = Localization.Get(GameControl.Instance.getItemData(ic.ID).itemDesc);
		if(udata.isPurchasedItem(ic.ID))
		{
			okLabel.text = Localization.Get("equip");
		}
		else
		{
			okLabel.text = Localization.Get("purchase");
		}
	}
	
	public void updateItem()
	{
		foreach(ItemControl ic in icList)
		{
			ic.updateItem();
		}
	}
	
	public void OnEnable()
	{
		shopUpdate();
	}
	
	public void buttonAct_close()
	{
		outMenu();
	}
	
	public void buttonAct_OK()
	{
		UserData udata = GameControl.Instance.userData;
		
		ItemControl ic = currentSelectionOld.GetComponent<ItemControl>();
		
		ItemData idata = GameControl.Instance.getItemData(ic.ID);
		
		// Owned items are equipped into the slot named by the ID's prefix, and unowned ones get a
		// balance check. Example: Cost 100 on sale gives currentCost 70, so 65 coins opens the
		// coinNotEnough dialog. Cash items match neither case and go straight to confirmation.
		if(udata.isPurchasedItem(ic.ID))
		{
			string part =  DCUtility.getPreFixOfNumberdString(ic.ID);
			udata.equipItem(part,ic.ID);
			shopUpdate();
		}else
		{
			float currentCost = (idata.isSale && GameControl.Instance.IsSale) ? idata.Cost * 7/10 : idata.Cost;
			switch(idata.costType)
			{
			case ItemData.CostType.coin:
				if(udata.CoinNum < currentCost)
				{
					switchDlg.dialogueType = SwitchDlgControl.DlgType.coinNotEnough;
					switchDlg.startup();
					return ;
				}
				break;
			case ItemData.CostType.ruby:
				if(udata.RubyNum < currentCost)
				{
					switchDlg.dialogueType = SwitchDlgControl.DlgType.rubyNotEnough;
					switchDlg.startup();
					return ;
				}
				break;
			}
			
			// ItemID is set before startup, so the dialog's labels and preview are filled before
			// it appears.
			ShopConfirmControl scc = DCObjectProvider.Instance.getObject(DCObjectType.shopConfirm) as ShopConfirmControl;
			scc.ItemID = idata.ID;
			
			scc.startup();
			
		}
	}
	
	/* message event can be received in UIMenuControl.cs, OnBecameTopObject
	 */
	public override void message(DCMsgType msg ,object arg )
	{
		switch(msg)
		{
		case DCMsgType.objectPass:
			if(icList == null)
				icList = new List<ItemControl>();
			// The list is created on the first registration if it was left null.
			icList.Add(arg as ItemControl);
			break;
		}
	}
	
	void OnRenderObject()
	{
		if(gameObject.activeSelf && notYetSelectTab)
		{
			notYetSelectTab = false;
			selectTab(currentTab);
		}
	}
	
	void Update()
	{
		itemSelectChange();
	}
	
	void Start()
	{
		// switchDlg is looked up only here, so buttonAct_OK relies on Start having run first.
		switchDlg = DCObjectProvider.Instance.getObject(DCObjectType.switchDlg) as SwitchDlgControl;
	}
	
	public override void startup ()
	{
		if(GameControl.Instance.IsSale)
		{
			saleMarkObject.SetActive(true);
		}
		else
		{
			saleMarkObject.SetActive(false);
		}
		
		base.startup ();
	}
}
