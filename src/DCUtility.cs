using System;
using UnityEngine;

/// <summary>
/// Small helpers the whole game uses: number obscuring for saved values, stage ranges, sounds,
/// effects and string splitting.
/// </summary>
public static class DCUtility {
	//! 비트 XOR 키. float/double 키는 부호와 가수 비트만 바꾸므로 유한한 값은 유한한 값으로 남는다.
	const int	intKey = 0x2F5A3C96;
	const int	floatKey = unchecked((int)0x805A3C96);
	const long	doubleKey = unchecked((long)0x800A3C96E1B47D25);

	/// <summary>
	/// Obscures an int; decryptInt gives it back exactly.
	/// </summary>
	public static int	encryptInt(this int value) {
		return value ^ intKey;
	}

	public static int	decryptInt(this int value) {
		return value ^ intKey;
	}

	public static float	encryptFloat(this float value) {
		return BitConverter.ToSingle(BitConverter.GetBytes(BitConverter.ToInt32(BitConverter.GetBytes(value), 0) ^ floatKey), 0);
	}

	public static float	decryptFloat(this float value) {
		return BitConverter.ToSingle(BitConverter.GetBytes(BitConverter.ToInt32(BitConverter.GetBytes(value), 0) ^ floatKey), 0);
	}

	public static double	encryptDouble(this double value) {
		return BitConverter.Int64BitsToDouble(BitConverter.DoubleToInt64Bits(value) ^ doubleKey);
	}

	public static double	decryptDouble(this double value) {
		return BitConverter.Int64BitsToDouble(BitConverter.DoubleToInt64Bits(value) ^ doubleKey);
	}

	/// <summary>
	/// Whether num is in range, a comma list of numbers and inclusive spans: "3", "1-10", "11-"
	/// (11 and up), "1-5,8".
	/// </summary>
	public static bool	isRangeIn(this string range, int num) {
		if(string.IsNullOrEmpty(range))	return false;
		foreach(string part in range.Split(',')) {
			string[] ends = part.Split('-');
			int min = int.Parse(ends[0]);
			int max = ends.Length == 1 ? min : (ends[1].Trim().Length == 0 ? int.MaxValue : int.Parse(ends[1]));
			if(num >= min && num <= max)	return true;
		}
		return false;
	}

	/// <summary>
	/// Plays the named sound ("sound/name" in Resources) on the object's AudioSource, adding one if
	/// it has none.
	/// </summary>
	public static void	soundPop(GameObject obj, string name) {
		AudioSource source = obj.GetComponent<AudioSource>();
		if(source == null)	source = obj.AddComponent<AudioSource>();
		source.clip = Resources.Load("sound/" + name) as AudioClip;
		source.Play();
	}

	//! 특정 객체가 없는 소리는 GameControl에서 낸다.
	public static void	soundPop(string name) {
		soundPop(GameControl.Instance.gameObject, name);
	}

	//! 객체에서 나는 소리를 멈춘다.
	public static void	removeSound(GameObject obj) {
		AudioSource source = obj.GetComponent<AudioSource>();
		if(source != null)	source.Stop();
	}

	/// <summary>
	/// Starts the effect object of that type at pos, with an optional sound.
	/// </summary>
	public static void	effectPop(DCObjectType type, Vector3 pos, string sound = null) {
		DCObject effect = DCObjectProvider.Instance.getObject(type);
		if(effect == null)	return;
		effect.transform.position = pos;
		effect.startup();
		if(sound != null)	soundPop(effect.gameObject, sound);
	}

	//! 콜라이더 영역 안의 무작위 위치.
	public static Vector3	getRandomPosFromCollider(Collider area) {
		Bounds b = area.bounds;
		return new Vector3(UnityEngine.Random.Range(b.min.x, b.max.x)
		                   , UnityEngine.Random.Range(b.min.y, b.max.y)
		                   , UnityEngine.Random.Range(b.min.z, b.max.z));
	}

	//! "BW10" -> "BW".
	public static string	getPreFixOfNumberdString(string str) {
		return str.Substring(0, firstDigit(str));
	}

	//! "BW10" -> 10.
	public static int	getPostFixOfNumberedString(string str) {
		return int.Parse(str.Substring(firstDigit(str)));
	}

	static int	firstDigit(string str) {
		int i = 0;
		while(i < str.Length && char.IsDigit(str[i]) == false)	i++;
		return i;
	}
}
