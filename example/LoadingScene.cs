// The `loading` scene: UserDataControl (version check, sign-in, daily boards) and its three
// prompts (connect failed, login failed, update), hidden until the game shows one.
using UnityEngine;
using static SceneBuilder;

static class LoadingScene
{
	public static void build()
	{
		Transform root = add<Transform>(null, "loading", false);
		UserDataControl data = add<UserDataControl>(root, "UserDataControl");
		data.connectFailedObject = prompt(root, data, "connectFailedObject", "connectFailed", "ConnectAgain");
		data.loginFailedObject = prompt(root, data, "loginFailedObject", "loginFailed", "TryAgain");
		data.updateObject = prompt(root, data, "updateObject", "updateMsg", "Update");
		root.gameObject.SetActive(true);
	}

	/// A hidden prompt: its message and the labels of its buttons (LoadingMsgControll's handlers).
	static GameObject prompt(Transform root, UserDataControl data, string name, string messageKey, string button)
	{
		LoadingMsgControll msg = add<LoadingMsgControll>(root, name, false);
		msg.dataControlScr = data;
		label(msg.transform, "msgLabel", messageKey);
		buttonLabels(msg, button, "Close");
		return msg.gameObject;
	}
}
