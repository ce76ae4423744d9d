using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Registry of the scene's DCObjects by objectType. It holds every DCObject below it, active or
/// not, and starts and quits them for the game.
/// </summary>
public class DCObjectProvider : MonoBehaviour {
	static DCObjectProvider	instance;
	Dictionary<DCObjectType, DCObject>	objects;

	public static DCObjectProvider Instance {
		get {
			return instance;
		}
	}

	//! 등록은 처음 찾을 때 한다. 그때까지 하위 객체가 모두 붙어 있도록.
	void Awake() {
		instance = this;
		objects = null;
	}

	//! 하위의 DCObject를 모두 (비활성 포함) 등록한다.
	void collectObjects() {
		objects = new Dictionary<DCObjectType, DCObject>();
		foreach(DCObject obj in GetComponentsInChildren<DCObject>(true)) {
			if(obj.objectType != DCObjectType.DCDefault && objects.ContainsKey(obj.objectType) == false) {
				objects.Add(obj.objectType, obj);
			}
		}
	}

	public DCObject	getObject(DCObjectType type) {
		if(objects == null)	collectObjects();
		DCObject obj;
		objects.TryGetValue(type, out obj);
		return obj;
	}

	public void	startupObject(DCObjectType type) {
		DCObject obj = getObject(type);
		if(obj != null)	obj.startup();
	}

	public void	startupObject(DCObjectType type, object arg) {
		DCObject obj = getObject(type);
		if(obj != null)	obj.startup(arg);
	}

	public void	quitObject(DCObjectType type) {
		DCObject obj = getObject(type);
		if(obj != null && obj.gameObject.activeSelf)	obj.quit();
	}

	//! 현재 활성화된 객체들을 모두 종료한다.
	public void	quitAllActivedObject() {
		if(objects == null)	collectObjects();
		foreach(DCObject obj in new List<DCObject>(objects.Values)) {
			if(obj != null && obj.gameObject.activeSelf)	obj.quit();
		}
	}
}
