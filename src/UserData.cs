/*
 * Holds the player's saved state: settings, currencies, owned and equipped item ids, and check
 * points for each game mode. The counter properties store the result of the matching DCUtility
 * encrypt call in their fields and pass the fields through the matching decrypt call on read. The
 * coin and ruby setters also notify onCreditUpdate listeners. Check point lookups create and
 * append a record when none matches, so reading a stage can grow the lists. encryptData and
 * decryptData convert the stored counters in place between plain and encoded form.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

[System.Serializable]
public class UserData {
	public bool isSoundEnable;
	public string languageName;
	
	public bool isPremiumMode;
	
	/// <summary>
	/// Check points for classic mode. getCheckPointRecord also uses this list whenever it does not
	/// redirect to normalCheckPoint.
	/// </summary>
	public List<CheckPoint> checkPoint;
	/// <summary>
	/// Single mode uses normalCheckPoint and kokMode uses kokCheckPoint, as getCheckPointCount
	/// selects them.
	/// </summary>
	public List<CheckPoint> normalCheckPoint;
	public List<CheckPoint> kokCheckPoint;

	/// <summary>
	/// Backing field for CoinNum. After a write through CoinNum it holds the encoded value, so read
	/// CoinNum rather than this field.
	/// </summary>
	public int coinNum = 0;
	public int rubyNum;
	public int lastRank = 0;
	public List<string> purchasedItem;
	public List<string> currentEquip;
	
	public MasterGameData masterGameData;  //marter stage
    public MasterGameData huntGameData;  //hunt stage
	
	public int stageSelPageClassic = 0;
	public int stageSelPageSingle = 0;
	public int stageSelPageKOK = 0;


	public List<string> flagList;

	/// <summary>
	/// Private backing fields, reached only through the properties below, which store encoded
	/// values.
	/// </summary>
	private double dailyRewardDay;
	private int threeRubyNum;
	private double dailyAdDay;
	private int adRubyNum;


	public UserData() {
	}

	//-----------------------------------------------
	//event

	[field: System.NonSerialized]
	public event DCHandler.Handler onCreditUpdate;
	/// <summary>
	/// Adds a handler only when it is not already in the invocation list, so subscribing twice
	/// still gives one call per update. The backing field is non-serialized, so handlers are not
	/// saved with the data.
	/// </summary>
	public event DCHandler.Handler OnCreditUpdate {
		add {
			if (onCreditUpdate==null || !onCreditUpdate.GetInvocationList().Contains(value))
				onCreditUpdate+=value;
		}
		remove {
			onCreditUpdate-=value;
		}
	}
	
	
	//-----------------------------------------------
	//getter/setter

	//coin
	public int CoinNum {
		get {
			return DCUtility.decryptInt(coinNum);
		}
		set {
			coinNum=DCUtility.encryptInt(value);
			// Fires after every write, including the writes that encryptData makes.
			if (onCreditUpdate!=null) onCreditUpdate();
		}
	}
	
	//ruby
	public int RubyNum {
		get {
			return DCUtility.decryptInt(rubyNum);
		}
		set {
			rubyNum=DCUtility.encryptInt(value);
			if (onCreditUpdate!=null) onCreditUpdate();
		}
	}

	public double DailyRewardDay {
		get {
			return DCUtility.decryptDouble(dailyRewardDay);
		}
		set {
			dailyRewardDay=DCUtility.encryptDouble(value);
		}
	}

	public double DailyAdDay {
		get {
			return DCUtility.decryptDouble(dailyAdDay);
		}
		set {
			dailyAdDay=DCUtility.encryptDouble(value);
		}
	}
	


	public int ThreeRubyNum {
		get {
			return DCUtility.decryptInt(threeRubyNum);
		}
		set {
			threeRubyNum=DCUtility.encryptInt(value);
		}
	}
	public int AdRubyNum {
		get {
			return DCUtility.decryptInt(adRubyNum);
		}
		set {
			adRubyNum=DCUtility.encryptInt(value);
		}
	}

	//lastrank
	public int LastRank {
		get {
			return DCUtility.decryptInt(lastRank);
		}
		set {
			lastRank=DCUtility.encryptInt(value);
		}
	}
	
	//-----------------------------------------------
	//public method
	public bool isFlagList(string id) {
		// A null list is replaced with an empty one, so this check also initialises flagList.
		if (flagList == null)
			flagList = new List<string>();

		foreach (string fl in flagList) {
			if (fl == id)
				return true;
		}
		return false;
	}

	//-----------------------------------------
	//Inven
	public bool isPurchasedItem(string id) {
		foreach(string s in purchasedItem) {
			if (s == id)
				return true;
		}
		return false;
	}

	/// <summary>
	/// Matches by prefix and returns the first equipped id that begins with groupid. For example,
	/// group "bow" finds "bow_02". A null group returns null.
	/// </summary>
	public string getEquipItemByGroupID(string groupid) {
		if (groupid == null)
			return null;
		foreach(string s in currentEquip) {
			if (s.IndexOf(groupid) == 0)
				return s;
		}
		return null;
	}

	public List<string> getEquipedItems() {
		return getEquipedItems(null);
	}

	/// <summary>
	/// With a group id, returns a new list of the equipped ids that start with it. With null,
	/// returns currentEquip itself, so changing the result changes the equipment.
	/// </summary>
	public List<string> getEquipedItems(string groupID) {
		if (groupID != null) {
			List<string> returnList = new List<string>();
			
			for (int i = 0; i < currentEquip.Count; i++) {
				if (currentEquip[i].IndexOf(groupID) == 0)
					returnList.Add(currentEquip[i]);
			}
			
			return returnList;
		}
		return currentEquip;
	}

	public bool isEquipItem(string id) {
		foreach(string s in currentEquip) {
			if (s == id)
				return true;
		}
		return false;
	}
	
	public void equipItem(string id) {
		equipItem(null, id);
	}
	
	/// <summary>
	/// With a group, every equipped id that has that prefix is removed first. i steps back after
	/// each RemoveAt so the element shifted into place is not skipped. Then id is appended.
	/// Example: [bow_01, hat_01] with equipItem("bow", "bow_02") gives [hat_01, bow_02]. With a
	/// null group nothing is removed.
	/// </summary>
	public void equipItem(string groupID, string id) {
		if (groupID != null) {
			for (int i = 0; i < currentEquip.Count; i++) {
				if (currentEquip[i].IndexOf(groupID) == 0) {
					currentEquip.RemoveAt(i); i--; }
			}
		}
		currentEquip.Add(id);
	}

	/// <summary>
	/// Returns the size of the list for the current game mode. Returns 0 when that list is null or
	/// the mode is none of the three.
	/// </summary>
	public int getCheckPointCount() {
		if (GameControl.Instance.gameMode == DCGameMode.singleMode) {
			if (normalCheckPoint != null)
				return normalCheckPoint.Count;
		} else if (GameControl.Instance.gameMode == DCGameMode.classicMode) {
			if (checkPoint != null)
				return checkPoint.Count;
		} else if (GameControl.Instance.gameMode == DCGameMode.kokMode) {
			if (kokCheckPoint != null)
				return kokCheckPoint.Count;
		}
		return 0;
	}

	/// <summary>
	/// Looks up the classic list by stage number. It redirects to the single mode list only when
	/// isModeCheck is set and the game is in singleMode. A miss appends a new record with zero
	/// arrows and zero score. Stage 0 is forced to 6 arrows, score 0 and cleared, both when created
	/// and each time an existing record is read.
	/// </summary>
	public CheckPoint getCheckPointRecord(int stageNum, bool isModeCheck) {
		if (isModeCheck && GameControl.Instance.gameMode == DCGameMode.singleMode)
			return getNormalCheckPointRecord(stageNum);
		
		if (checkPoint != null) {
			foreach(CheckPoint record in checkPoint) {
				if (record.stageNum == stageNum) {
					if (stageNum==0) {
						record.ArrowNum = 6;
						record.ScoreNum = 0;
						record.isCleared = true;
					}
					return record;
				}
			}
		} else {
			checkPoint = new List<CheckPoint>();
		}
		
		CheckPoint newRec = new CheckPoint();
		newRec.stageNum = stageNum;
		if (stageNum==0) {
			newRec.ArrowNum = 6;
			newRec.ScoreNum = 0;
			newRec.isCleared = true;
		} else {
			newRec.ArrowNum = 0;
			newRec.ScoreNum = 0;
		}
		checkPoint.Add(newRec);
		return newRec;
		
	}

	//plan normal mode
	public CheckPoint getNormalCheckPointRecord(int stageNum) {
		if (normalCheckPoint != null) {
			foreach(CheckPoint record in normalCheckPoint) {
				if (record.stageNum == stageNum) {
					if (stageNum==0) {
						record.ArrowNum = 6;
						record.ScoreNum = 0;
						record.isCleared = true;
					}
					return record;
				}
			}
		} else {
			normalCheckPoint = new List<CheckPoint>();
		}
		
		CheckPoint newRec = new CheckPoint();
		newRec.stageNum = stageNum;
		if (stageNum==0) {
			newRec.ArrowNum = 6;
			newRec.ScoreNum = 0;
			newRec.isCleared = true;
		} else {
			newRec.ArrowNum = 0;
			newRec.ScoreNum = 0;
		}
		normalCheckPoint.Add(newRec);
		return newRec;
	}

	//king of kings
	public CheckPoint getKOKCheckPointRecord(int stageNum) {
		if (kokCheckPoint != null) {
			foreach(CheckPoint record in kokCheckPoint) {
				if (record.stageNum == stageNum) {
					if (stageNum==0) {
						record.ArrowNum = 12;
						record.ScoreNum = 0;
						record.isCleared = true;
					}
					return record;
				}
			}
		} else {
			kokCheckPoint = new List<CheckPoint>();
		}
		
		CheckPoint newRec = new CheckPoint();
		newRec.stageNum = stageNum;
		if (stageNum==0) {
			// KOK stage 0 starts with 12 arrows, and an existing stage 0 record is reset to 12 on
			// read.
			newRec.ArrowNum = 12;
			newRec.ScoreNum = 0;
			newRec.isCleared = true;
		} else {
			newRec.ArrowNum = 0;
			newRec.ScoreNum = 0;
		}
		kokCheckPoint.Add(newRec);
		return newRec;
	}

	/// <summary>
	/// Passes each raw field through its property setter, which turns plain values into encoded
	/// ones. Check point counts go through ArrowNum and ScoreNum the same way. Each call transforms
	/// the values once more, so calls must alternate with decryptData. Both check point lists must
	/// be non-null before this runs.
	/// </summary>
	public void encryptData() {
		CoinNum = coinNum;
		RubyNum = rubyNum;
		LastRank = lastRank;
		ThreeRubyNum = threeRubyNum;
		AdRubyNum = adRubyNum;

		foreach(CheckPoint rec in checkPoint) {
			rec.ArrowNum = rec.arrowNum;
			rec.ScoreNum = rec.scoreNum;
		}
		
		foreach(CheckPoint rec in normalCheckPoint) {
			rec.ArrowNum = rec.arrowNum;
			rec.ScoreNum = rec.scoreNum;
		}
	}

	/// <summary>
	/// Inverse of encryptData. It reads each property, which decodes the field, and writes the
	/// plain value back into the raw field.
	/// </summary>
	public void decryptData() {
		coinNum = CoinNum;
		rubyNum = RubyNum;
		lastRank = LastRank;
		threeRubyNum = ThreeRubyNum;
		adRubyNum = AdRubyNum;
		
		foreach(CheckPoint rec in checkPoint) {
			rec.arrowNum = rec.ArrowNum;
			rec.scoreNum = rec.ScoreNum;
		}
		
		foreach(CheckPoint rec in normalCheckPoint) {
			rec.arrowNum = rec.ArrowNum;
			rec.scoreNum = rec.ScoreNum;
		}
	}
}
