using UnityEngine;

/// <summary>
/// The in-game menu (gameMenu) shown during play: its pause button opens the pause menu.
/// </summary>
public class GameMenuControl : DCAnimSimpleObject {
	public void	buttonAct_pause() {
		DCObjectProvider.Instance.startupObject(DCObjectType.pauseMenu);
	}
}
