// Stand-in for NGUI (Localization): texts by key from Localization.csv in the chosen language.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

/// <summary>
/// Localization.csv sits in the program's folder: the first line is KEY,english,korean,japanese,
/// then one line a key; fields may be quoted ("a, b" and "" for a quote).
/// </summary>
public class Localization : MonoBehaviour
{
	static Localization mInstance;
	static string mLanguage = "english";
	static string[] mLanguages;
	static Dictionary<string, string[]> mTexts;

	/// The last Localization awakened, or a new one made on demand.
	public static Localization instance
	{
		get
		{
			if (mInstance == null) mInstance = new GameObject("Localization").AddComponent<Localization>();
			return mInstance;
		}
	}

	void Awake()
	{
		mInstance = this;
	}

	/// The language column in use; changing it relocalizes the enabled UILocalize labels.
	public string currentLanguage
	{
		get { return mLanguage; }
		set
		{
			if (mLanguage == value) return;
			mLanguage = value;
			UILocalize.relocalizeAll();
		}
	}

	/// The text of key in the current language, or the key itself when there is none.
	public static string Get(string key)
	{
		if (mTexts == null) load();
		string[] row;
		int column = Array.IndexOf(mLanguages, mLanguage);
		if (key != null && column >= 0 && mTexts.TryGetValue(key, out row) && column < row.Length && row[column] != "")
			return row[column];
		return key;
	}

	static void load()
	{
		mTexts = new Dictionary<string, string[]>();
		mLanguages = new string[0];
		string path = Path.Combine(AppContext.BaseDirectory, "Localization.csv");
		if (!File.Exists(path)) return;
		string[] lines = File.ReadAllLines(path, Encoding.UTF8);
		for (int i = 0; i < lines.Length; i++)
		{
			string[] fields = split(lines[i]);
			if (fields.Length < 2) continue;
			string[] values = new string[fields.Length - 1];
			Array.Copy(fields, 1, values, 0, values.Length);
			if (i == 0) mLanguages = values;
			else mTexts[fields[0]] = values;
		}
	}

	static string[] split(string line)
	{
		List<string> fields = new List<string>();
		StringBuilder field = new StringBuilder();
		bool quoted = false;
		for (int i = 0; i < line.Length; i++)
		{
			char c = line[i];
			if (quoted && c == '"' && i + 1 < line.Length && line[i + 1] == '"') { field.Append('"'); i++; }
			else if (c == '"') quoted = !quoted;
			else if (c == ',' && !quoted) { fields.Add(field.ToString()); field.Clear(); }
			else field.Append(c);
		}
		fields.Add(field.ToString());
		return fields.ToArray();
	}
}
