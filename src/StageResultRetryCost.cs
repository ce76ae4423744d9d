/*
 * Each time the object is enabled, shows costTab[0] outside kokMode and costTab[1] in kokMode, and
 * writes the flat 10-ruby cost.
 */
using UnityEngine;

// ステージリザルト画面でのリトライコスト表示を制御.
public class StageResultRetryCost : MonoBehaviour {

	public GameObject[]	costTab;
	public UILabel		rubyCostLable;
	
	void OnEnable(){
		if ( costTab[0] != null ) {
			costTab[0].SetActive( !(GameControl.Instance.gameMode == DCGameMode.kokMode) );

		}
		
		if ( costTab[1] != null ) {
			costTab[1].SetActive( GameControl.Instance.gameMode == DCGameMode.kokMode );

		}

		rubyCostLable.text =10.ToString();
	}
}
