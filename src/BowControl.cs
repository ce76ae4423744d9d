/*
 * Runs a single shot. The player presses to draw the bow and drags to aim while it sways, and a
 * release or the time indicator running out fires an arrow along an arc to the target. BowStep
 * goes from pause to ready 0.5 s after startPlay, then to shoot on a press and shooting on a
 * release. It reaches reset when the target reports a score through message(interact), and a
 * further press returns the bow and ends the play. Update handles the flags that OnPress sets only
 * while useMouse is true, and it also runs the arrow flight, the sway and the smooth return.
 * Scores, combos, arrow rewards and guided-arrow counts go to GameControl's game info, and master
 * and hunting modes also write them to saved user data.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BowControl : PlayModel
{
	/// <summary>
	/// Presses act only in ready, reset and targetCheck, a release or timer end acts only in shoot,
	/// and shooting waits for the target's score.
	/// </summary>
	private enum BowStep
	{
		pause,
		ready,
		shoot,
		shooting,
		targetCheck,
		reset,
	};
	
	public BoxCollider[] randBound;
	private Vector3 initPosition;
	public GameObject bowCollection;
	public GameObject targetPointAnchor;
	
	public GameObject[] bowTabs;
	public GameObject[] arrowTabs;
	
	public GameObject arrowEmptyCover;
	public GameObject BowAnimationObj;
	
	public Transform[] ArrowObj;
	
	public GameObject anchor;
	public GameObject rotAnchor;
	public GameObject scaleAnchor;

	public Transform pointHide;
	public Transform pointPop;
	private bool isPressed = false;
	private bool isReleased = false;
	
	public GameObject[] scopeTab;
	public GameObject[] handTab;
	
	private ZoomType zoomType;
	
	public GameObject dragMessage;
	public GameObject continueMessage;
	
	/// <summary>
	/// A flight lasts 0.6 s and ends at 0.3 of the arrow's start scale. It rises up to 30 local
	/// units mid-arc, and ArrowObj[1] spins at 500 degrees per second.
	/// </summary>
	private float arrowMoveTime = 0.6f;
	private float arrowScale = 0.3f;
	private float parabola = 30f;
	private float rotationSpeed = 500f;
	
	private string myBow = string.Empty;
	
	/// <summary>
	/// Divides the sway amplitude, so a bow set to 3 sways a third as much as one set to 1.
	/// </summary>
	private float shakeLevel = 1f;
	private bool isBowMove = false;
	private bool isShoot = false;
	/// <summary>
	/// Shared timer: flight seconds while isShoot, then the return blend factor while
	/// isSmoothReset; each phase zeroes it first.
	/// </summary>
	private float moveDelay = 0f;
	/// <summary>
	/// Farthest the touch may lead backupTouchPoint, in pixels; Awake scales it with screen width.
	/// </summary>
	private float maxMoveBow = 100f;
	private Vector3 ArrowScale;
	private Vector3 ArrowArrivalScale;
	private Vector3 ArrowPosition;
	/// <summary>
	/// Holds the wind offset from windStartControl until initArrow turns it into the absolute
	/// landing point, so each shot needs a fresh wind event.
	/// </summary>
	private Vector3 ArrowArrivalPosition;
	
	/// <summary>
	/// Flight progress from 0 to 1 while shooting, and the sway clock while aiming.
	/// </summary>
	private float movePercent = 0f;
	private bool isSmoothReset = false;
	private Vector3 backupTouchPoint;
	private bool useMouse = false;
	
	private int currentScore = 0;
	private bool updatePause = false;
	
	private Vector3 arrowPosition;
	private ScoreboardControl sb;
	
	public Collider touchCollider;
	private Vector3 fullTouchSize;
	private Vector3 localTouchSize;
	
	private float basicDPI;
	
	private float breakTime = 0f;
	
	/// <summary>
	/// Guided arrows used this stage; any value above zero makes isGuidedShotTime refuse.
	/// </summary>
	private int isGuideArrowFired = 0;
	
	private BowStep bowStep;

	public void Refresh()
	{
		isGuideArrowFired = 0;
	}

	void Awake()
	{
		bowStep = BowStep.pause;
		
		ArrowScale = ArrowObj[0].localScale;
		ArrowArrivalScale = ArrowScale * arrowScale;
		
		ArrowPosition = Vector3.zero;
		ArrowArrivalPosition = Vector3.zero;
		
		WindController wc = DCObjectProvider.Instance.getObject(DCObjectType.windIndicator)as WindController;
		
		TimeController tc = DCObjectProvider.Instance.getObject(DCObjectType.timeIndicator)as TimeController;
		
		wc.OnPlayStart		+= new DCHandler.HandlerVector3(windStartControl);
		
		tc._OnActionEnd	+= new DCHandler.Handler(timeEndControl);
		
		// 1 at 800 pixels wide and 2 at 1600, where maxMoveBow becomes 200 pixels.
		basicDPI = Screen.width / 800f;
		maxMoveBow = 100f * basicDPI;
	}
	
	/// <summary>
	/// Never grants a guided shot in event games or once the counter is above zero. Otherwise the
	/// chance is 1 in (6 minus the player step): step 0 gives 1 in 6 and step 3 gives 1 in 3. From
	/// step 5 on the random bound is at most 1, so it almost always succeeds.
	/// </summary>
	private bool isGuidedShotTime()
	{
		if (GameControl.Instance.gameMode == DCGameMode.eventGame) return false;
		if (isGuideArrowFired > 0) return false;
		
		float value = Random.Range(0f, 6f - GameControl.Instance.gameInfo.CurrentPlayerStep);
		if (value < 1f)
		{
			isGuideArrowFired ++; //only 1 time per stage for shooting manual_shoot
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Three separate switches choose the bow graphic with its sway level, the arrow graphic, and
	/// the scope and hand graphics. An id outside BW01 to BW12 leaves the bow tab and shakeLevel as
	/// they were, but still selects the default arrow, scope and hand tabs.
	/// </summary>
	private void selectBowTab(string bowId)
	{
		switch (bowId)
		{
		case "BW01":
			shakeLevel =1f;
			DCObject.tabSelect (bowTabs, 0);		
			break;
		case "BW02":
			shakeLevel =1f;
			DCObject.tabSelect (bowTabs, 1);		
			break;
		case "BW03":
			shakeLevel =2f;
			DCObject.tabSelect (bowTabs, 2);		
			break;
		case "BW04":
			shakeLevel =3f;
			DCObject.tabSelect (bowTabs, 3);		
			break;
		case "BW05":
			shakeLevel =1f;
			DCObject.tabSelect (bowTabs, 4);		
			break;
		case "BW06":
			shakeLevel =1f;
			DCObject.tabSelect (bowTabs, 5);		
			break;
		case "BW07":
			shakeLevel =2f;
			DCObject.tabSelect (bowTabs, 6);		
			break;
		case "BW08":
			shakeLevel =1f;
			DCObject.tabSelect (bowTabs, 7);		
			break;
		case "BW09":
			shakeLevel =3f;
			DCObject.tabSelect (bowTabs, 8);		
			break;
		case "BW10":
			shakeLevel =1f;
			DCObject.tabSelect (bowTabs, 9);		
			break;
		case "BW11":
			shakeLevel =1f;
			DCObject.tabSelect (bowTabs, 10);		
			break;
		case "BW12":
			shakeLevel =3f;
			DCObject.tabSelect (bowTabs, 11);		
			break;
		}
		
		switch (bowId)
		{
		case "BW07":
			DCObject.tabSelect (arrowTabs, 1);
			arrowEmptyCover.gameObject.SetActive(false);
			break;
		case "BW09":
		case "BW10":
		case "BW11":
			DCObject.tabSelect (arrowTabs, 2);
			break;
		default:
			DCObject.tabSelect (arrowTabs, 0);
			break;
		}
		
		switch (bowId)
		{
		case "BW10":
		case "BW11":
			DCObject.tabSelect (scopeTab, 1);
			DCObject.tabSelect (handTab, 1);
			break;
		default:
			DCObject.tabSelect (scopeTab, 0);
			DCObject.tabSelect (handTab, 0);
			break;
		}
	}
	
	public void targetWaneEnd()
	{
	}
	
	/// <summary>
	/// Runs after the target grows following a hit, and reopens input for the reset press with the
	/// touch box at five times its normal size.
	/// </summary>
	public void targetGrowEnd()
	{
		useMouse = true;
		(touchCollider as BoxCollider).size = fullTouchSize;
		continueMessage.SetActive(true);
	}
	
	public override void quit()
	{
		dragMessage.SetActive(false);
		touchCollider.enabled = false;
		continueMessage.SetActive(false);
		
		base.quit();
	}

	void Start()
	{
		// Sizes are read once here; startPlay restores the normal size and targetGrowEnd uses the
		// fivefold one.
		localTouchSize = (touchCollider as BoxCollider).size;
		fullTouchSize = localTouchSize * 5f;
	}
	
	/// <summary>
	/// Mid-run in master and hunting modes, restores the saved guided-arrow count. Event games get
	/// 1, which blocks guided shots, and any other case clears the count in memory and in saved
	/// data.
	/// </summary>
	public override void startup()
	{
		scaleAnchor.transform.localScale = Vector3.one;
		zoomType = ZoomType.noZoom;
		
		if (GameControl.Instance.gameMode == DCGameMode.masterMode && GameControl.Instance.gameInfo.CurrentPlayerStep > 0)
		{
			isGuideArrowFired = GameControl.Instance.userData.masterGameData.guidedArrowNum;
		}
		
		else if (GameControl.Instance.gameMode == DCGameMode.huntingMode && GameControl.Instance.gameInfo.CurrentPlayerStep > 0)
		{
			isGuideArrowFired = GameControl.Instance.userData.huntGameData.guidedArrowNum;
		}
		else if (GameControl.Instance.gameMode == DCGameMode.eventGame)
		{
			isGuideArrowFired = 1;
		}
		else
		{
			isGuideArrowFired = 0;
			if (GameControl.Instance.gameMode == DCGameMode.huntingMode) GameControl.Instance.userData.huntGameData.guidedArrowNum = 0;
			if (GameControl.Instance.gameMode == DCGameMode.masterMode) GameControl.Instance.userData.masterGameData.guidedArrowNum = 0;
		}
		
		// A saved position of exactly zero counts as none, so a random spot inside randBound[0] is
		// chosen. The result is written back so that a resumed run reuses it.
		if (GameControl.Instance.gameMode == DCGameMode.masterMode && GameControl.Instance.userData.masterGameData.bowPos.getVector3() != Vector3.zero)
		{
			initPosition = GameControl.Instance.userData.masterGameData.bowPos.getVector3();
		}
		else if (GameControl.Instance.gameMode == DCGameMode.huntingMode && GameControl.Instance.userData.huntGameData.bowPos.getVector3() != Vector3.zero)
		{
			initPosition = GameControl.Instance.userData.huntGameData.bowPos.getVector3();
		}
		else
		{
			initPosition = DCUtility.getRandomPosFromCollider(randBound[0]);
		}
		
		transform.position = initPosition;
		
		if (GameControl.Instance.gameMode == DCGameMode.masterMode)
			GameControl.Instance.userData.masterGameData.bowPos.setVector3(initPosition);
		
		if (GameControl.Instance.gameMode == DCGameMode.huntingMode)
			GameControl.Instance.userData.huntGameData.bowPos.setVector3(initPosition);

		sb = DCObjectProvider.Instance.getObject(DCObjectType.scoreboard)as ScoreboardControl;
			
		DCUtility.removeSound(gameObject);
		dragMessage.SetActive(false);
		continueMessage.SetActive(false);
		touchCollider.enabled = false;
		
		isBowMove = false;
		isShoot = false;
		updatePause = false;
		
		myBow = GameControl.Instance.userData.getEquipItemByGroupID("BW");
		selectBowTab(myBow);
		
		if (myBow == "BW10" || myBow == "BW11")
		{
			BowAnimationObj.animation.Play("crossbow_ready");
		}
		else
		{
			BowAnimationObj.animation.Play("bow_ready");
		}
		
		ArrowObj[0].gameObject.SetActive(false);
		
		base.startup();
	}
	
	/// <summary>
	/// Starts the wind indicator, whose event supplies this shot's offset. It also restores the
	/// normal touch box, and LevelChangeReady opens aiming 0.5 s later.
	/// </summary>
	public override void startPlay()
	{
		if (GameControl.Instance.isRubyChanceShot())
		{
			DCObjectProvider.Instance.startupObject(DCObjectType.rubyChance);
		}
		
		(DCObjectProvider.Instance.getObject(DCObjectType.scoreboard) as ScoreboardControl).updateZoomAvailable();
		
		DCUtility.removeSound(gameObject);
		
		if (myBow == "BW10" || myBow == "BW11")
		{
			BowAnimationObj.animation.Play("crossbow_reset");
		}
		else
		{
			BowAnimationObj.animation.Play("bow_reset");
		}
		
		if (myBow == "BW07")
		{
			arrowEmptyCover.SetActive (false);
		}
		
		DCObjectProvider.Instance.startupObject(DCObjectType.windIndicator);
		
		(touchCollider as BoxCollider).size = localTouchSize;
		touchCollider.enabled = true;
		
		sb.showAdditionalInfo(true);
		sb.showZoomButton(true);
		
		StartCoroutine("LevelChangeReady");
		
		//save game
		if (GameControl.Instance.gameMode == DCGameMode.masterMode)
			GameControl.Instance.gameInfo2masterData(-1);
		if (GameControl.Instance.gameMode == DCGameMode.huntingMode)
			GameControl.Instance.gameInfo2huntingData(-1);
	}
	
	public override void resurrectPlay()
	{
		startPlay();
	}
	
	/// <summary>
	/// Tweens anchor and rotAnchor to pointPop over 0.75 s and calls actionImpactAction on this
	/// object when the move ends; outBow mirrors this toward pointHide.
	/// </summary>
	public void popBow()
	{
		iTween.MoveTo(anchor, iTween.Hash("position", pointPop, "time", 0.75f, "easetype", iTween.EaseType.easeOutBack,
			"oncompletetarget", gameObject, "oncomplete", "actionImpactAction"));

		iTween.RotateTo(rotAnchor, iTween.Hash("rotation", pointPop, "time", 0.75f, "easetype", iTween.EaseType.easeOutBack));
	}
	
	public void outBow()
	{
		iTween.MoveTo(anchor, iTween.Hash("position", pointHide, "time", 0.75f, "easetype", iTween.EaseType.easeInBack,
			"oncompletetarget", gameObject, "oncomplete", "actionEndAction"));

		iTween.RotateTo(rotAnchor, iTween.Hash("rotation", pointHide, "time", 0.75f, "easetype", iTween.EaseType.easeInBack));
	}
	
	/// <summary>
	/// Handles the target's hit report: shows the score, updates the combo and miss counters and
	/// schedules arrow rewards. It then records the score and saves master or hunting progress, and
	/// every message still reaches the base handler.
	/// </summary>
	public override void message(DCMsgType msg, object arg)
	{
		switch (msg)
		{
		case DCMsgType.interact:
			int noticeRemainArrow = -1;
			
			// Scores above 10 are shown and recorded as 10; for example, 12 pops a 10 and sets a
			// player score of 10.
			int score = int.Parse(arg as string);
			TargetControl tc = DCObjectProvider.Instance.getObject(DCObjectType.target)as TargetControl;
			popScore(transform.parent, tc.targetOriginalAnchor.position, score > 10 ? 10 : score);
			
			// A score of 10 or more grants two arrows through AddScore at 0.75 s and 1.75 s.
			// noticeRemainArrow already includes both and goes to the save below, which otherwise
			// gets -1.
			if (score >= 10)
			{
				DCObjectProvider.Instance.startupObject(DCObjectType.perfectMsg, 
				(score > 10)&&(GameControl.Instance.gameMode == DCGameMode.kokMode) ? "gold" : "normal");
				GameControl.Instance.gameInfo.ComboCount ++;
				GameControl.Instance.gameInfo.ComboBullsEye ++;
				
				noticeRemainArrow = GameControl.Instance.gameInfo.RemainArrow + 2;
				DCAnimation.addWaitAnim(gameObject, 0.75f, AddScore);
				DCAnimation.addWaitAnim(gameObject, 1.75f, AddScore);
				
				//*achievement bulleye, bulleye bulleye, bulleye bulleye bulleye, hit bullseye*//
				PlayGameServices.incrementAchievement("ACHIEVEMENT_ID_PERFECT_1", 1);
				PlayGameServices.incrementAchievement("ACHIEVEMENT_ID_PERFECT_3", 1);
				PlayGameServices.incrementAchievement("ACHIEVEMENT_ID_PERFECT_5", 1);
				PlayGameServices.incrementAchievement("ACHIEVEMENT_ID_PERFECT_7", 1);
			
			}
			else if (score == 9)
			{
				GameControl.Instance.gameInfo.ComboCount = 0;
				GameControl.Instance.gameInfo.ComboBullsEye = 0;
				
				noticeRemainArrow = GameControl.Instance.gameInfo.RemainArrow + 1;
				DCAnimation.addWaitAnim(gameObject, 0.75f, AddScore);
			}
			else
			{
				GameControl.Instance.gameInfo.ComboCount = 0;
				GameControl.Instance.gameInfo.ComboBullsEye = 0;
			}
			
			if (score == 0)
			{
				GameControl.Instance.gameInfo.ComboMisses ++;
			}
			else
			{
				GameControl.Instance.gameInfo.ComboMisses = 0;
			}
				
			//update zoom
			if (zoomType == ZoomType.zoomin)
			{
				GameControl.Instance.gameInfo.ComboZoomShoot ++;
			}
			else
				GameControl.Instance.gameInfo.ComboZoomShoot = 0;
			
			currentScore = score;
			
			// Event games record 1 for a score inside the mission range and 0 otherwise, so with a
			// range of 8 to 10 a 9 records 1.
			if (GameControl.Instance.gameMode == DCGameMode.eventGame)
			{
				if (score >= GameControl.Instance.gameInfo.eventGameMissionMin
				&&	score <= GameControl.Instance.gameInfo.eventGameMissionMax)
				{
					currentScore = 1;
				}
				else
				{
					currentScore = 0;
				}
			}
			
			ZoomTarget();
			
			//update game info
			GameControl.Instance.gameInfo.setPlayerScore(currentScore > 10 ? 10 : currentScore);
			DCUtility.removeSound(gameObject);
			
			//save game
			if (GameControl.Instance.gameMode == DCGameMode.masterMode)
				GameControl.Instance.gameInfo2masterData(noticeRemainArrow);
			if (GameControl.Instance.gameMode == DCGameMode.huntingMode)
				GameControl.Instance.gameInfo2huntingData(noticeRemainArrow);
			break;
		}
		base.message(msg, arg);
	}
	
	/// <summary>
	/// Adds one arrow and is scheduled as a delayed reward.
	/// </summary>
	public void AddScore()
	{
		GameControl.Instance.gameInfo.RemainArrow ++;
	}
	
	/// <summary>
	/// bowPause toggles, so a second message resumes; while paused, Update skips flight, sway and
	/// input.
	/// </summary>
	public override void message(DCMsgType msg)
	{
		switch (msg)
		{
		case DCMsgType.bowPause:
			updatePause = !updatePause;
			break;
		}
		
		base.message(msg);
	}
	
	/// <summary>
	/// Moves to reset and blocks input until targetGrowEnd reopens it.
	/// </summary>
	private void ZoomTarget()
	{
		bowStep = BowStep.reset;
		
		useMouse = false;
		TargetControl tc = DCObjectProvider.Instance.getObject(DCObjectType.target)as TargetControl;
		tc.message(DCMsgType.targetGrow);
	}
	
	private void popScore(Transform pointTransform, Vector3 pos, int score)
	{
		ScorePopControl popCache = DCResourceManager.getObject<ScorePopControl>("ptc/scorePop");
		ScorePopControl popup = Instantiate(popCache)as ScorePopControl;
		
		popup.setNumber(score);
		
		popup.transform.parent = pointTransform.transform;
		popup.transform.position = pos;
		popup.transform.localScale = Vector3.one;
	}
	
	
	//remote control of indicator//
	public void windStartControl(Vector3 pPosition)
	{
		ArrowArrivalPosition = pPosition;
	}
	
	/// <summary>
	/// A timeout fires as if the player released, and ArrowShoot ignores it unless the bow is
	/// drawn.
	/// </summary>
	public void timeEndControl()
	{
		ArrowShoot();
	}
	
	void Update()
	{
		if (updatePause) return;
		
		if (dragMessage.activeSelf)
		{
			// The achievement unlocks once the drag prompt has been showing for over 30 s, and
			// counting stops there until LevelChangeReady zeroes it.
			if (breakTime < 30f)
			{
				breakTime += Time.deltaTime;
				if (breakTime > 30f)
				{
					PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_BREAK_TIME", true);
				}
			}
		}
			
		//shoot arrow//
		if (isShoot)
		{
			// For example, at 0.3 s movePercent is 0.5, so the arrow is halfway along its line,
			// raised the full 30 units and at 0.65 of its start scale.
			moveDelay += Time.deltaTime;
			movePercent = moveDelay / arrowMoveTime;
			if (movePercent > 1f) movePercent = 1f;
			
			ArrowObj[1].Rotate(Vector3.back * Time.deltaTime * rotationSpeed);
			ArrowObj[0].position = (Vector3.Lerp(ArrowPosition, ArrowArrivalPosition, movePercent));
			
			// The arc is added after the straight-line position is set each frame, so it does not
			// build up and it is zero at both ends.
			ArrowObj[0].localPosition = new Vector3(ArrowObj[0].localPosition.x, 
				ArrowObj[0].localPosition.y + Mathf.Sin(movePercent * Mathf.PI) * parabola,
				ArrowObj[0].localPosition.z);
			
			ArrowObj[0].localScale = Vector3.Lerp(ArrowScale, ArrowArrivalScale, movePercent);
			
			if (moveDelay >= arrowMoveTime)
			{
				isShoot = false;
				
				TargetControl tc = DCObjectProvider.Instance.getObject(DCObjectType.target)as TargetControl;
				
				tc.message(DCMsgType.interact, ArrowObj[0].position);
				
				bowCollection.transform.position = ArrowObj[0].transform.position;
				
				ArrowObj[0].gameObject.SetActive(false);
			}
		}
		
		//shaking bow//
		if (isBowMove)
		{
			//when distance is too far//
			if (Vector3.Distance(Input.mousePosition, backupTouchPoint) > maxMoveBow)
			{
				// Keeps the anchor within maxMoveBow of the touch, and the translation that
				// follows moves the bow at a speed proportional to the offset. At 1600 pixels
				// wide, a 200 pixel offset moves it 0.5 units per second.
				backupTouchPoint = Vector3.MoveTowards(Input.mousePosition, backupTouchPoint, maxMoveBow);
			}
			
			//when distance is too short or increased//
			transform.Translate((Input.mousePosition - backupTouchPoint) / (200f * basicDPI) * Time.deltaTime);
			arrowPosition = transform.localPosition;
			// Clamps x to [-300, 300] and y to [-300, 200] in local units.
			if (arrowPosition.x < -300f) arrowPosition.x = -300f; else if (arrowPosition.x > 300f) arrowPosition.x = 300f;
			if (arrowPosition.y < -300f) arrowPosition.y = -300f; else if (arrowPosition.y > 200f) arrowPosition.y = 200f;
			transform.localPosition = arrowPosition;
			
			// After 2 s of aiming, movePercent passes 1 and a cosine bob of up to 0.3 / shakeLevel
			// is added every frame.
			movePercent += Time.deltaTime * 0.5f;
			if (movePercent > 1f)
			{
				transform.localPosition = new Vector3(transform.localPosition.x, 
					transform.localPosition.y + Mathf.Cos(movePercent * Mathf.PI) * (0.3f / shakeLevel),
					transform.localPosition.z);
			}
		}
		
		if (isSmoothReset)
		{
			// The blend factor grows twice as fast as time and reaches 1 in about 0.5 s, at which
			// point the bow lands on initPosition.
			moveDelay += Time.smoothDeltaTime * 2f;
			
			if (moveDelay >= 1f)
			{
				moveDelay = 1f;
				isSmoothReset = false;
			}
			
			transform.position = Vector3.Lerp(transform.position, initPosition, moveDelay);
		}
		
		if (useMouse)
		{
			// A press while bowStep is pause is cleared without effect.
			if (isPressed)
			{
				isPressed = false;
				
				//reset or shoot judge
				dragMessage.SetActive(false);
				sb.showAdditionalInfo(false);
				
				switch(bowStep)
				{
				// The touch point becomes the sway anchor, and the time indicator starts counting
				// toward a forced shot.
				case BowStep.ready:
					bowStep = BowStep.shoot;
					
					DCUtility.soundPop(gameObject, "bowPull");
					
					isBowMove = true;
					movePercent = 0f;
					
					backupTouchPoint = Input.mousePosition;
					
					if (myBow == "BW10" || myBow == "BW11")
					{
						BowAnimationObj.animation.Play("crossbow_start");
					}
					else
					{
						BowAnimationObj.animation.Play("bow_start");
					}
					
					DCObjectProvider.Instance.startupObject(DCObjectType.timeIndicator);
					break;
				// Starts the smooth return and sends targetWane; LevelChangeCoroutine ends the
				// play 0.5 s later.
				case BowStep.reset:
					bowStep = BowStep.pause;
					
					//Smooth Reset Initial Position
					isSmoothReset = true;
					moveDelay = 0f;
				
					continueMessage.SetActive(false);
					
					TargetControl tc = DCObjectProvider.Instance.getObject(DCObjectType.target)as TargetControl;
					tc.message(DCMsgType.targetWane);
					
					StartCoroutine("LevelChangeCoroutine");
					break;
				case BowStep.targetCheck:
					print("target_touch");
					baseOnPlayEnd(currentScore);
					useMouse = false;
					break;
				}
			}
			else if (isReleased)
			{
				// ArrowShoot ignores a release unless the bow is drawn.
				isReleased = false;
				ArrowShoot();
			}
		}
	}
	
	/// <summary>
	/// Both the release and the timer end call this. Because the step becomes shooting, a second
	/// trigger does nothing.
	/// </summary>
	private void ArrowShoot()
	{
		if (bowStep == BowStep.shoot)
		{
			DCUtility.soundPop(gameObject, "arrowFire");
			
			isBowMove = false;
			useMouse = false;
			
			ShootArrow();
			
			switch (myBow)
			{
			case "BW07":
				BowAnimationObj.animation.Play("bow_release");
				arrowEmptyCover.SetActive (true);
				break;
				
			case "BW10":
			case "BW11":
				BowAnimationObj.animation.Play("crossbow_shoot");
				break;
			
			default:
				BowAnimationObj.animation.Play("bow_shoot");
				break;
			}
			
			if (GameControl.Instance.gameMode != DCGameMode.kokMode)
			{
				GameControl.Instance.gameInfo.RemainArrow --;
			}

			// The wind indicator stops here, and startPlay starts it again for the next shot.
			DCObjectProvider.Instance.quitObject(DCObjectType.timeIndicator);
			DCObjectProvider.Instance.quitObject(DCObjectType.windIndicator);
			
			bowStep = BowStep.shooting;
		}
	}
	
	/// <summary>
	/// Tweens only when the zoom state changes, to 0.75 of DCConst.zoomAmount; zoomOut tweens back
	/// to scale one.
	/// </summary>
	public void zoomIn()
	{
		if (zoomType != ZoomType.zoomin)
		{
			iTween.ScaleTo(scaleAnchor, iTween.Hash(
				"scale", new Vector3(DCConst.zoomAmount * 0.75f, DCConst.zoomAmount * 0.75f, DCConst.zoomAmount * 0.75f), 
				"time", 0.5f, 
				"easetype", iTween.EaseType.easeOutSine));
		}
		zoomType = ZoomType.zoomin;
	}
	
	public void zoomOut()
	{
		if (zoomType != ZoomType.noZoom)
		{
			iTween.ScaleTo(scaleAnchor, iTween.Hash(
				"scale", Vector3.one, 
				"time", 0.5f, 
				"easetype", iTween.EaseType.easeInSine));
		}
		zoomType = ZoomType.noZoom;
	}
	
	private IEnumerator LevelChangeCoroutine()
	{
		yield return new WaitForSeconds(0.5f);
		
		baseOnPlayEnd(currentScore);
	}

	/// <summary>
	/// Also zeroes the idle timer for the break-time achievement.
	/// </summary>
	private IEnumerator LevelChangeReady()
	{
		yield return new WaitForSeconds(0.5f);
		
		bowStep = BowStep.ready;
		useMouse = true;
		dragMessage.SetActive(true);
		
		breakTime = 0f;
	}
	
	// called on FIRE button//
	public void OnPress (bool press)
	{
		// Only records the press or release; Update acts on it.
		if (press)
		{
			// pressed
			isPressed = true;
		}
		else
		{
			isReleased = true;
		}
	}

	/// <summary>
	/// initArrow sets the endpoints, Update moves the arrow while isShoot is true, and the target
	/// is paused.
	/// </summary>
	public void ShootArrow()
	{
		initArrow();
		
		isShoot = true;
		
		ArrowObj[0].gameObject.SetActive(true);
		
		TargetControl tc = DCObjectProvider.Instance.getObject(DCObjectType.target)as TargetControl;
		tc.pauseTarget();
	}

	/// <summary>
	/// The start is always targetPointAnchor's position. The end is the start plus the wind offset,
	/// or the bullseye on a guided shot with BW10 to BW12, which ignores wind.
	/// </summary>
	private void initArrow()
	{
		moveDelay = 0f;
		
		ArrowObj[0].localScale = ArrowScale;
		

		bool isGuided = isGuidedShotTime();
			
		if (myBow == "BW10" || myBow == "BW11" || myBow == "BW12")
		{
			if (isGuided)
			{
				DCUtility.effectPop(DCObjectType.guidedArrowPop, Vector3.zero);
				
				TargetControl tc = DCObjectProvider.Instance.getObject(DCObjectType.target)as TargetControl;
				ArrowObj[0].position = Vector3.zero;

				ArrowPosition = targetPointAnchor.transform.position;
				ArrowArrivalPosition = tc.getBullseyePos();
				
				isGuideArrowFired ++;
			}
			else
			{
				ArrowPosition = targetPointAnchor.transform.position;
				ArrowArrivalPosition = ArrowPosition + ArrowArrivalPosition;
				ArrowObj[0].localPosition = Vector3.zero;
			}
		}
		else
		{
			ArrowPosition = targetPointAnchor.transform.position;
			ArrowArrivalPosition = ArrowPosition + ArrowArrivalPosition;
			ArrowObj[0].localPosition = Vector3.zero;
		}
		
		// A granted guided roll counts in saved master or hunting data whatever the bow.
		if (GameControl.Instance.gameMode == DCGameMode.masterMode && isGuided)
		{
			GameControl.Instance.userData.masterGameData.guidedArrowNum ++;
		}
		else if (GameControl.Instance.gameMode == DCGameMode.huntingMode && isGuided)
			GameControl.Instance.userData.huntGameData.guidedArrowNum ++;
		
		ArrowObj[1].rotation = Quaternion.identity;
	}
	
	
}
