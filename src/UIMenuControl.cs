/*
 * Opens and closes menus on GameControl's layer stack. popMenu does nothing if the menu is already
 * on top; otherwise it replaces the top layer with a new one holding the started menu. outMenu
 * pops the top layer and restarts the base layer once that layer is all that remains.
 */
using UnityEngine;

public class UIMenuControl : DCAnimSimpleObject {
	public void	popMenu() {
		popMenu(objectType);
	}

	public static void	popMenu(DCObjectType menuType) {
		if(GameControl.Instance.layer.isExistInTopLayer(menuType)) {
			return;
		}

		// The base layer is only quit, never removed, so menus replace one another above it
		// instead of piling up.
		if(GameControl.Instance.layer.layerSize > 1) {
			GameControl.Instance.layer.quitTopLayer();
			GameControl.Instance.layer.removeTopLayer();
		}
		else {
			GameControl.Instance.layer.quitTopLayer();
		}

		DCObjectProvider.Instance.startupObject(menuType);

		GameControl.Instance.layer.newLayer();
		GameControl.Instance.layer.addObjectType(menuType);
	}

	public static void	outMenu() {
		GameControl.Instance.layer.quitTopLayer();
		GameControl.Instance.layer.removeTopLayer();

		if(GameControl.Instance.layer.layerSize == 1) {
			GameControl.Instance.layer.startTopLayer();
		}
	}

	/// <summary>
	/// Checks only ancestors, not tTarget itself, and returns null when none has a UIRoot.
	/// </summary>
	public UIRoot GetUIRoot(GameObject tTarget)
	{
		if (tTarget.transform.parent != null)
		{
			if (tTarget.transform.parent.gameObject.GetComponent<UIRoot>())
			{
				return tTarget.transform.parent.gameObject.GetComponent<UIRoot>();
			}
			else
			{
				return GetUIRoot(tTarget.transform.parent.gameObject);
			}
		}
		return null;
	}
}
