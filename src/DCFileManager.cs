using System.IO;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

/// <summary>
/// The save files ("userData", "trophy"): BinaryFormatter files in Application.persistentDataPath.
/// The live object is kept in memory; readFileBody reads the file only the first time, and
/// writeCacheFile writes the object kept.
/// </summary>
public static class DCFileManager {
	static Dictionary<string, object>	cache = new Dictionary<string, object>();

	static string	filePath(string name) {
		return Path.Combine(Application.persistentDataPath, name + ".dat");
	}

	/// <summary>
	/// The saved object, or the defaults when there is no file.
	/// </summary>
	public static object	readFileBody(string name) {
		string path = filePath(name);
		object body;
		if(cache.TryGetValue(name, out body))	return body;
		if(File.Exists(path)) {
			using(FileStream fs = File.OpenRead(path))	body = new BinaryFormatter().Deserialize(fs);
		}
		if(body == null)	body = defaultBody(name);
		cache[name] = body;
		return body;
	}

	public static void	writeCacheFile(string name) {
		object body = readFileBody(name);
		using(FileStream fs = File.Create(filePath(name)))	new BinaryFormatter().Serialize(fs, body);
	}

	//! 첫 실행: 기본 활 BW01을 가지고 장착, 소리 켬, 영어.
	static object	defaultBody(string name) {
		if(name == "trophy")	return new Dictionary<string, int>();
		if(name != "userData")	return null;
		UserData data = new UserData();
		data.isSoundEnable = true;
		data.languageName = "English";
		data.checkPoint = new List<CheckPoint>();
		data.normalCheckPoint = new List<CheckPoint>();
		data.purchasedItem = new List<string> { "BW01" };
		data.currentEquip = new List<string> { "BW01" };
		data.masterGameData = new MasterGameData();
		data.huntGameData = new MasterGameData();
		//! 생성자는 평문 0을 남기므로 암호화된 형태로 바꾼다.
		data.encryptData();
		data.DailyRewardDay = 0;
		data.DailyAdDay = 0;
		return data;
	}
}
