/*
 * Fills one shop item entry from the ItemData that its ID selects. It shows the name and
 * description and, when costLabel is set, either an equipped or purchased status or a price with a
 * currency prefix, including a sale layout. It refreshes on each enable, and Awake passes the
 * component to its parent object.
 */
using UnityEngine;

public class ItemControl : DCObject {
	/// <summary>
	/// Key used both for the item lookup and for the purchase and equip queries.
	/// </summary>
	public string	ID;
	public UILabel	nameLabel;
	public UILabel	costLabel;
	public UILabel	descLabel;
	public UILabel	equipLabel;

	public UISprite	dcMark;
	public GameObject saleCostAnchor;
	public UILabel	saleOriginalCost;
	public UILabel	saleSaleCost;

	public GameObject	iconPosition;

	void OnEnable() {
		updateItem();
	}


	public void	updateItem() {
		UserData ud = GameControl.Instance.userData;
		ItemData item = GameControl.Instance.getItemData(ID);
		// An unknown ID leaves every label as it was.
		if(item == null)	return;
		if(nameLabel != null) {
			nameLabel.text = Localization.Get(item.itemName);
		}
		if(costLabel != null) {
			if(ud.isPurchasedItem(ID)) {
				if(saleCostAnchor != null)	saleCostAnchor.SetActive(false);
				if(dcMark != null)		dcMark.gameObject.SetActive(false);
				if(equipLabel != null)	equipLabel.enabled = true;
				if(equipLabel != null)	costLabel.enabled = false;
				if(ud.isEquipItem(ID)) {
					// The [rrggbb]...[-] markers are NGUI colour tags: green for equipped, yellow
					// for purchased.
					equipLabel.text = string.Format("[99ff55] {0} [-]", Localization.Get("equiped"));
				}
				else {
					equipLabel.text = string.Format("[ffff55] {0} [-]", Localization.Get("purchased"));
				}
			}
			else {
				if(equipLabel != null)	equipLabel.enabled = false;
				if(costLabel != null)	costLabel.enabled = true;
				string	monUnit = null;
				switch(item.costType) {
				case ItemData.CostType.cash:
					monUnit = "USD ";
					break;
				case ItemData.CostType.coin:
					monUnit = "(c) ";
					break;
				case ItemData.CostType.ruby:
					monUnit = "(r) ";
					break;
				}
				// The sale layout is shown only when the item is on sale, the sale anchor is
				// assigned and the global sale flag is on; otherwise the plain price is shown.
				if(item.isSale == false || saleCostAnchor == null || GameControl.Instance.IsSale == false) {
					if(saleCostAnchor != null)	saleCostAnchor.SetActive(false);
					if(dcMark != null)		dcMark.gameObject.SetActive(false);
					costLabel.gameObject.SetActive(true);
					costLabel.text = monUnit + item.Cost;
				}
				else {
					saleCostAnchor.SetActive(true);
					if(dcMark != null)		dcMark.gameObject.SetActive(true);
					costLabel.gameObject.SetActive(false);
					saleOriginalCost.text = monUnit + item.Cost;
					// The sale price is 70% of Cost, unrounded, so a Cost of 10 shows "7".
					saleSaleCost.text = monUnit + (item.Cost * 7f/10f).ToString();
				}
			}
		}
		if(descLabel != null) {
			descLabel.text = Localization.Get(item.itemDesc);
		}
	}

	/// <summary>
	/// Awake runs before OnEnable, so the parent gets the component before the first refresh.
	/// </summary>
	void Awake () {
		parentObject.message(DCMsgType.objectPass,this);
	}
}
