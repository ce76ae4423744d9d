/*
 * Confirmation dialog for one shop item. Assigning ItemID fills the name and price labels, showing
 * a 70% price when both the item and the game are on sale, and swaps in a preview built from the
 * item's prefab. The OK button does one of two things. It can charge coins or rubies, apply the
 * item's effect and save at once. For RB01 to RB04 on Android or the Windows editor, it first
 * starts a store purchase and runs the same steps from the success callback. The dialog closes
 * through quit after either path, or on cancel.
 */
using UnityEngine;

public class ShopConfirmControl : DCAnimSimpleObject 
{
	string itemID;
	
	public UILabel nameLabel;
	public UILabel costLabel;
	public GameObject saleCostAnchor;
	public UILabel saleOriginalCostLebel;
	public UILabel saleSaleCostLabel;
	public GameObject saleMarkAnchor;
	public GameObject itemAnchor;
	
	public string ItemID{
		get{ return itemID; }
		set{
			itemID = value;
			ItemData idata = GameControl.Instance.getItemData(itemID);
			nameLabel.text = Localization.Get(idata.itemName);

			string cString = string.Empty;
			switch(idata.costType)
			{
			case ItemData.CostType.cash:
				cString = "USD ";
				break;
			case ItemData.CostType.coin:
				cString = "(c) ";
				break;
			case ItemData.CostType.ruby:
				cString = "(r) ";
				break;
			}
			// The sale layout needs three things: the item's sale flag, the game-wide IsSale flag
			// and a sale anchor. Otherwise only the plain cost label is shown. Example: with Cost
			// 100, the sale labels read 100 and 100 * 7 / 10 = 70.
			if(idata.isSale && saleCostAnchor != null && GameControl.Instance.IsSale)
			{
				if(saleMarkAnchor != null)
					saleMarkAnchor.SetActive(true);
				costLabel.gameObject.SetActive(false);
				if(saleCostAnchor != null)
					saleCostAnchor.SetActive(true);
				saleOriginalCostLebel.text = cString + idata.Cost;
				saleSaleCostLabel.text = cString + idata.Cost * 7/10;
				
			}
			else
			{
				if(saleMarkAnchor != null)
					saleMarkAnchor.SetActive(false);
				costLabel.gameObject.SetActive(true);
				if(saleCostAnchor != null)
					saleCostAnchor.SetActive(false);
				costLabel.text = cString + idata.Cost;
			}
			
			//destroy old item
			foreach(Transform tm in itemAnchor.transform)
			{
				Destroy(tm.gameObject);
			}
			
			//instantiate new item
			GameObject prefab = DCResourceManager.getObject(idata.referencePath);
			GameObject item = Instantiate(prefab) as GameObject;
			
			// The preview is parented to the anchor, then reset to unit scale and zero local
			// position, so it sits on the anchor whatever the prefab's own transform was.
			item.transform.parent = itemAnchor.transform;
			item.transform.localScale = Vector3.one;
			item.transform.localPosition = Vector3.zero;
		}
	}
	
	private void executePuchaseItem()
	{
		ItemData idata = GameControl.Instance.getItemData(itemID);
		
		UserData udata = GameControl.Instance.getUserData();
		
		// Each currency case returns without charging when the balance is below the price in
		// effect; that is the sale price only when both sale flags are set. Cash items match no
		// case, so nothing is checked or deducted here before the effect is applied.
		switch(idata.costType)
		{
		case ItemData.CostType.coin:
			if(idata.isSale && GameControl.Instance.IsSale &&  udata.CoinNum < idata.Cost * 7/10)
				return ;
			else if((!idata.isSale || !GameControl.Instance.IsSale) && udata.CoinNum < idata.Cost)
				return ;
			
			if(idata.isSale && GameControl.Instance.IsSale)
				udata.CoinNum -= (int)(idata.Cost * 7/10);
			else
				udata.CoinNum -= (int)idata.Cost;
			break;
		case ItemData.CostType.ruby:
			if(idata.isSale && GameControl.Instance.IsSale && udata.RubyNum < idata.Cost * 7/10)
				return ;
			else if((!idata.isSale || !GameControl.Instance.IsSale) && udata.RubyNum < idata.Cost)
				return ;
			
			if(idata.isSale && GameControl.Instance.IsSale)
				udata.RubyNum -= (int)(idata.Cost * 7/10);
			else
				udata.RubyNum -= (int)idata.Cost;
			break;
		}
		
		// The effect is applied only after payment. itemGet records ownership, equips IDs starting
		// with BW at once, refreshes the shop so its OK label switches to equip, and unlocks an
		// achievement once more than eight items are owned.
		switch(idata.effectType)
		{
		case ItemData.EffectType.coinIncease:
			udata.CoinNum += idata.EffectMagnitude;
			break;
			
		case ItemData.EffectType.rubyIncease:
			udata.RubyNum += idata.EffectMagnitude;
			break;
			
		case ItemData.EffectType.itemGet:
			udata.purchasedItem.Add(itemID);
			
			//purchase item refresh
			ShopControl sc = DCObjectProvider.Instance.getObject(DCObjectType.shopMenu) as ShopControl;
			if(itemID.IndexOf("BW") == 0)//if bow then do equip immediately
			{
				udata.equipItem("BW",itemID);
			}
			sc.shopUpdate();
			if(udata.purchasedItem.Count > 8)
			{
				PlayGameServices.unlockAchievement ("ACHIEVEMENT_ID_PLACEHOLDER_4",true);
			}
			break;
		}
		
		GameControl.Instance.saveUserData();
	}
	
	public void buttonAct_OK()
	{
		if(Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.WindowsEditor)
		{
			executePuchaseItem();
			quit ();
		}else
		{
			switch(itemID)
			{
			case "RB01":
				// Subscribing before buyItem lets inAppOK run on the store's success report.
				// inAppOK unsubscribes itself first, so a later purchase does not grant this item
				// again.
				IAPManager._onInAppOK += inAppOK;
				IAPAndroid.buyItem("ruby_100");
				break;
			case "RB02":
				IAPManager._onInAppOK += inAppOK;
				IAPAndroid.buyItem("ruby_300");
				break;
			case "RB03":
				IAPManager._onInAppOK += inAppOK;
				IAPAndroid.buyItem("ruby_500");
				break;
			case "RB04":
				IAPManager._onInAppOK += inAppOK;
				IAPAndroid.buyItem("ruby_1100");
				break;
			default:
				executePuchaseItem();
				quit ();
				break;
			}
		}
	}
	
	private void inAppOK(string arg)
	{
		IAPManager._onInAppOK -= inAppOK;
		
		executePuchaseItem();
		
		quit ();
	}
	
	public void buttonAct_cancel()
	{
		quit ();
	}
}
