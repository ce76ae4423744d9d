/*
 * Plays the computer opponent's turn. Startup measures the target ring spacing, plays the mode's
 * progress animation, subscribes to the wind indicator to read the wind strength, and sets the
 * anchor and name. oppPlayStart takes a score from stage data minus random wind and speed
 * penalties, places an arrow at the matching radius and pops the number. oppPlayEnd hands the
 * score to the base class, and oppPlaySetEnd removes the arrows and picks the next step from
 * oppStat. After quit, these messages are ignored.
 */
using UnityEngine;
using System.Collections;

public class OppPlayScreenControl : PlayModel {
		/// <summary>
		/// Compared in message and nextStep to choose the next step, and quit stops further message
		/// handling.
		/// </summary>
		public enum OppStat
		{
				set1 = 0,
				set2 = 1,
				set3 = 2,
				quit = 3,
		}
		public UIAnchor screenAchor;
		public UILabel oppNameLabel;

		public GameObject targetCenter;
		public GameObject targetOutter;
		public Transform ArrowPref;
		/// <summary>
		/// Arrows placed during the current set, destroyed together by RemoveArrow.
		/// </summary>
		ArrayList ArrowList;

		float windMagnitude;
		float targetMoveSpeed;
		/// <summary>
		/// Read and written only through CurrentShotScore, which passes values through
		/// DCUtility.encryptInt and decryptInt.
		/// </summary>
		int currentShotScore;
		
		public OppStat oppStat;
		
		public int setPlayCount;
		
		/// <summary>
		/// Set in startup to one tenth of the centre-to-outer distance, and used as the width of
		/// one score ring in CreateArrow.
		/// </summary>
		float dist;					// 정가운데와 옆 과녁 사이의 거리
		
		int CurrentShotScore {
			get { return DCUtility.decryptInt(currentShotScore); }
			set { currentShotScore = DCUtility.encryptInt(value); }
		}
		
		void Awake ()
		{
				// 쏜 화살 리스트 생성
				ArrowList = new ArrayList ();
		}
		
		public override void startup ()
		{
				// Reset on each startup.
				setPlayCount = 0;
				
				// 거리에 의해 점수 차등 배정
				dist = Vector3.Distance (targetCenter.transform.localPosition, targetOutter.transform.localPosition) / 10;

			// Puts the two progress clips on layers 2 and 3, and PlayNow starts the chosen clip at
			// once.
			animation ["ui-oppPlayer-progress"].layer = 2;//원래 _ 도트가 풀로 차오르는 에니와 상대 0의 이동 애니메이션
			animation ["ui-oppPlayer-progressKOK"].layer = 3;
			
				if (GameControl.Instance.gameMode == DCGameMode.kokMode) 
				{
					animation.PlayQueued ("ui-oppPlayer-progressKOK", QueueMode.PlayNow);
				} 
				else
				{
					animation.PlayQueued ("ui-oppPlayer-progress", QueueMode.PlayNow);
				}
			
				// 바람 세기 가져오기
				var windObj = DCObjectProvider.Instance.getObject (DCObjectType.windIndicator) as WindController;
				// windMagnitude is updated whenever the indicator raises OnPlayStart.
				windObj.OnPlayStart += getWindMagnitude;

				anchorAdjust ();
				updateName ();
				
				base.startup ();
		}
		void anchorAdjust() {
			int offsetHeight = AppControl.Instance.topBannerSize;
			
			// Moves the anchor down by the top banner height, plus 30 pixels in kok mode: a
			// 50-pixel banner gives -50, or -80 in kok mode.
			screenAchor.pixelOffset.y = -1 * offsetHeight -(GameControl.Instance.gameMode == DCGameMode.kokMode? 30 : 0);
		}
		
		void updateName ()
		{
				oppNameLabel.text = GameControl.Instance.getOppName (GameControl.Instance.gameInfo.StageNum);
		}

		public override void startPlay ()
		{
				DCObjectProvider.Instance.startupObject (DCObjectType.windIndicator);
				// Uses whatever windMagnitude and targetMoveSpeed hold at this moment. getOppScore
				// also places the arrow.
				CurrentShotScore = getOppScore();
		}
		
		public override void message (DCMsgType msg)
		{
				switch(msg) {
				case DCMsgType.oppPlayStart:
						if (oppStat != OppStat.quit) {
								startPlay ();
						}
						break;
				case DCMsgType.oppPlayEnd:
						if (oppStat == OppStat.quit)
							break;
						// Hands the stored shot score to the base class's end-of-play handling.
						baseOnPlayEnd(CurrentShotScore);
						
						break;
				case DCMsgType.oppPlaySetEnd:
						if (oppStat == OppStat.quit)
								break;
						
						RemoveArrow ();
		// In kok mode, each set is followed by the user's matching set. In other modes only set1
		// returns to the user, and any later set goes to the stage result.
		if (GameControl.Instance.gameMode == DCGameMode.kokMode) {
						if(oppStat == OppStat.set1)
							GameControl.Instance.nextGameStep(DCGameStep.userPlay1);
						else if(oppStat == OppStat.set2)
							GameControl.Instance.nextGameStep(DCGameStep.userPlay2);
						else if(oppStat == OppStat.set3)
							GameControl.Instance.nextGameStep(DCGameStep.userPlay3);
		} else {
				if (oppStat == OppStat.set1) {
						GameControl.Instance.nextGameStep (DCGameStep.userPlay1);
				} else {
						GameControl.Instance.nextGameStep (DCGameStep.stageResult);
				}
		}
						break;
						
				}
				
				base.message (msg);
		}
		
		public void nextStep ()
		{
				
				// Follows the same path as the non-kok branch of oppPlaySetEnd.
				RemoveArrow ();
				if (oppStat == OppStat.set1) {
						GameControl.Instance.nextGameStep (DCGameStep.userPlay1);
				} else {
						GameControl.Instance.nextGameStep (DCGameStep.stageResult);
				}
		}
		
		void popScore (int score, Vector3 pPos)
		{
				// Loads the score popup resource, clones it under the target centre and places it
				// at the given local position with unit scale.
				ScorePopControl scorePopRes = DCResourceManager.getObject<ScorePopControl> ("ptc/scorePop");
				ScorePopControl scorePop = Instantiate (scorePopRes) as ScorePopControl;
				scorePop.setNumber (score);
				scorePop.transform.parent = targetCenter.transform;
				scorePop.transform.localScale = Vector3.one;
				scorePop.transform.localPosition = pPos;
		}

		public int getOppScore ()
		{
				int stageNum = GameControl.Instance.gameInfo.StageNum;
				int currentScore = StageDataProvider.Instance.getOppScore (stageNum, GameControl.Instance.getGameModeTag ());
				// Integer Random.Range excludes its maximum, so the wind penalty runs from 0 to
				// floor(wind / 8); wind 17 gives 0, 1 or 2. The speed penalty likewise runs from 0
				// to floor(speed / 20).
				int windScore = UnityEngine.Random.Range (0, Mathf.FloorToInt (windMagnitude / 8) + 1);
				int speedScore = UnityEngine.Random.Range (0, Mathf.FloorToInt (targetMoveSpeed / 20) + 1);
				if(GameControl.Instance.gameMode == DCGameMode.kokMode){
					// Integer division, so windScore 7 costs 1 and any windScore below 6 costs 0.
					currentScore = currentScore - Mathf.FloorToInt(windScore / 6) - Mathf.FloorToInt(speedScore / 4);
				}else{
					// Example: a base of 9 with windScore 2 and speedScore 1 gives 7. The result
					// is not clamped here.
					currentScore = currentScore - windScore - speedScore;
				}
				
				CreateArrow (currentScore);
				
				return currentScore;
		}
		
		void CreateArrow (int pScore)
		{
				// Integer Range gives whole degrees from 0 to 359.
				float AngleRand = UnityEngine.Random.Range (0, 360) * Mathf.Deg2Rad;
				// Starts half a ring from the centre and moves one ring out per point below 10:
				// with dist 4, score 10 gives 2 and score 8 gives 10.
				float radius = dist / 2 + dist * (10 - pScore);
				
				Transform Arrow = Instantiate (ArrowPref) as Transform;
				Arrow.parent = targetCenter.transform;
				Arrow.localScale = new Vector3 (1, 1, 1);
				Arrow.localPosition = new Vector3 (radius * Mathf.Cos (AngleRand), radius * Mathf.Sin (AngleRand), 0);
				
				ArrowList.Add (Arrow);
				UITweener tween = Arrow.Find ("Anchor").GetComponent<UITweener> ();
				tween.enabled = false;

				//히트음 발라발라	068 - oppHit
				DCUtility.soundPop (gameObject, "oppHit");
				
				popScore (pScore, Arrow.localPosition);
		}
		
		void RemoveArrow ()
		{
				for (int i = 0; i < ArrowList.Count; i++) {
						// Destroys each arrow's GameObject, then clears the list so the next set
						// starts empty.
						Destroy ((ArrowList [i] as Transform).gameObject);
				}
				
				ArrowList.Clear ();
		}
		
		public override void quit ()
		{
				// Set before base.quit so that any message arriving afterward is ignored.
				oppStat = OppStat.quit;
				base.quit ();
		}
		
		void getWindMagnitude (Vector3 wPos) {
			
			// Only the length of the wind vector is kept: (3, 4, 0) gives 5.
			windMagnitude = Vector3.Magnitude (wPos);

		}

		/// <summary>
		/// getOppScore reads this value for the speed penalty.
		/// </summary>
		public void setTargetMoveSpeed (float pSpeed) {
			targetMoveSpeed = pSpeed;
		}
}
