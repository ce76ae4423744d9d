/*
 * Fills the pre-stage info screen for the current game mode and waits for a tap to start the
 * stage. startup sets the stage title, selects one modeTab panel per mode and writes that panel's
 * names or remaining arrows before running base.startup; OnClick and buttonAct_continue move
 * GameControl to stageStart unless isPass is set.
 */
using UnityEngine;

// ステージ開始前の情報画面を制御.
public class StageStartInfoControl : DCAnimSimpleObject {
	public UILabel	stageNameLabel;
	public UILabel	playNameLabel;
	public UILabel	playNameKOKLabel;		//キングオブキングのモード.
	public UILabel	oppNameLabel;
	public UILabel	oppNameKOKLabel;		//キングオブキングのモード.
	public UILabel	arrowNumLabel;
	public UILabel	arrowNumSingleLabel;	//シングルモードの矢の場所.
	public UILabel	arrowNumHuntingLabel;	//ハンティングモードの矢の場所.
	public UILabel	eventMissionLabel;		//イベント用ミッション.
				
	private int	count	= 0;



	public GameObject[]	modeTab;		// モードごとに見せるパネルを切り替えるのに使う.
    private int random = 2;

	public bool isPass=false;

	public override void startup()
	{
		if ( GameControl.Instance.gameMode == DCGameMode.eventGame ) {
			// Event games show no stage number; every other mode shows the prefix plus StageNum.
			stageNameLabel.text	= string.Empty;
		} else {
			stageNameLabel.text	= "(stage) " + GameControl.Instance.gameInfo.StageNum;
		}

		// Tabs: 0 classic, 1 master, 2 single, 3 hunting, 4 event, 5 kokMode; a mode not listed
		// selects no tab here.
		switch ( GameControl.Instance.gameMode ) {
			case DCGameMode.classicMode:
				DCObject.tabSelect( modeTab, 0 );
				playNameLabel.text	= MultiLangCorrect.getCorrectString( GameControl.Instance.getPlayerName() );
				oppNameLabel.text	= GameControl.Instance.getOppName( GameControl.Instance.gameInfo.StageNum );
				break;
			
			case DCGameMode.eventGame:
				DCObject.tabSelect( modeTab, 4 );
				break;
				
			case DCGameMode.masterMode:
				DCObject.tabSelect( modeTab, 1 );
				arrowNumLabel.text = GameControl.Instance.gameInfo.RemainArrow.ToString();
				break;
				
			case DCGameMode.huntingMode:
				DCObject.tabSelect( modeTab, 3 );
				arrowNumHuntingLabel.text = GameControl.Instance.gameInfo.RemainArrow.ToString();
				break;
				
			case DCGameMode.singleMode:
				DCObject.tabSelect( modeTab, 2 );
				arrowNumSingleLabel.text = GameControl.Instance.gameInfo.RemainArrow.ToString();
				break;
				
			case DCGameMode.kokMode:
				DCObject.tabSelect( modeTab, 5 );
				playNameKOKLabel.text	= MultiLangCorrect.getCorrectString( GameControl.Instance.getPlayerName() );
				oppNameKOKLabel.text	= GameControl.Instance.getOppName( GameControl.Instance.gameInfo.StageNum );
				break;
		}
		base.startup();
	}
	
	public override void quit(){
		base.quit();
	}
	
	void falseIsPass(string arg){
		Debug.Log(arg + "_falseIsPass");
		isPass=false;
	}
	
	public	void	OnClick(){
		buttonAct_continue();
	}
	
	//つづけるボタンを押したときの処理.
	public	void	buttonAct_continue()
	{
		// While isPass is true a tap does nothing; falseIsPass clears it and logs its argument.
		if(!isPass)
		GameControl.Instance.nextGameStep( DCGameStep.stageStart );
	}
}
