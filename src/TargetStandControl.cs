/*
 * Target stand. selectStandType shows one stand variant by index. setVerticalSize hides the
 * vertical strut in hunting mode and scales it by step.
 */
using UnityEngine;

public class TargetStandControl : DCAnimSimpleObject {
	
	public GameObject[] typeTab;
	public GameObject verticalStrut;
	
	public void selectStandType(int id) {
		DCObject.tabSelect(typeTab, id);
	}
	
	public void setVerticalSize(int scaleStep) {

		if(GameControl.Instance.gameMode == DCGameMode.huntingMode ) {
			verticalStrut.SetActive(false);
		}
		else {
			verticalStrut.SetActive(true);
		}
	
		// Step 0 shrinks the strut to 0.8 and step 2 enlarges it to 1.2. Any other value,
		// including 1, uses normal size.
		switch(scaleStep) {
		case 0:verticalStrut.transform.localScale = new Vector3 (.8f, .8f, .8f);break;
		case 2:verticalStrut.transform.localScale = new Vector3 (1.2f, 1.2f, 1.2f);break;
		default:verticalStrut.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);break;
		}
	}

}
