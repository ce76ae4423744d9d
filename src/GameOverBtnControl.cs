/*
 * Button that moves the game to the game over step when OK is pressed.
 */
using UnityEngine;

public class GameOverBtnControl : DCAnimSimpleObject {

	public void buttonAct_OK() {

			GameControl.Instance.nextGameStep(DCGameStep.gameover);

	}

}
