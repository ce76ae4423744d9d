/*
 * A serializable shop item definition; its cost and effect size are kept encrypted behind the Cost
 * and EffectMagnitude properties.
 */
using System;

[Serializable]
public class ItemData {
	public enum CostType {
		coin,
		ruby,
		cash,
	}

	public enum EffectType {
		coinIncease,
		rubyIncease,
		itemGet,
		otherEffect = 100,
	}
	
	public string	ID;
	public string	itemName;
	public string	itemDesc;
	public string	referencePath;

	public bool		isSale;

	public CostType	costType;
	/// <summary>
	/// Holds encryptFloat output, so read it through Cost.
	/// </summary>
	public float	cost;

	public bool		isConsumable;

	public EffectType	effectType;
	public int			effectMagntude;

	public float Cost {
		set {cost = value.encryptFloat();}
		get {return cost.decryptFloat();}
	}

	public int EffectMagnitude {
		set {effectMagntude = value.encryptInt();}
		get {return effectMagntude.decryptInt();}
	}
}
