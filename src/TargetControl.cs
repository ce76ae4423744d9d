using UnityEngine;

/// <summary>
/// The player's target (target). Startup places, sizes and sets moving it from the stage data (a
/// master or hunting run keeps what it saved); the arrow's landing point is scored by ring and
/// sent back to the bow; after a hit it grows for a look and wanes again before the next shot.
/// </summary>
public class TargetControl : DCAnimSimpleObject {
	/// <summary>
	/// A named path of the moving target: points are offsets from its start position, run through
	/// in a loop.
	/// </summary>
	[System.Serializable]
	public class TargetPath {
		public string		name;
		public Vector3[]	points;
	}

	public Transform	targetOriginalAnchor;	//! 과녁 본체. 위치가 정중앙, 크기·이동·확대가 적용된다.
	public Collider		posBound;				//! 과녁이 놓일 수 있는 영역.
	public float		targetSize = 100f;		//! 크기 1일 때 과녁 지름(본체의 로컬 단위).
	public float		growScale = 1.5f;		//! 맞힌 뒤 커지는 배율.
	public TargetPath[]	targetPaths;

	//! TargetScoreTest와 같은 링 반지름 (지름에 대한 비율): 10점부터 1점까지.
	static readonly float[]	ringRatio = {0.049f, 0.096f, 0.148f, 0.199f, 0.249f, 0.300f, 0.348f, 0.399f, 0.448f, 0.499f};
	//! 킹오브킹의 골드: 10점 링의 안쪽 절반.
	const float	goldRatio = 0.0245f;
	//! TargetScaleStep 0~2의 크기 (TargetStandControl의 지지대와 같다).
	static readonly float[]	stepScale = {0.8f, 1.0f, 1.2f};

	Vector3[]	movePath;
	float		moveSpeed;
	int			pathIndex;
	Vector3		startPos;
	Vector3		baseScale;
	bool		isPaused;
	ZoomType	zoomType;

	//! 마스터·헌팅은 진행 데이터에 과녁을 저장한다.
	MasterGameData	savedData() {
		switch(GameControl.Instance.gameMode) {
		case DCGameMode.masterMode:		return GameControl.Instance.userData.masterGameData;
		case DCGameMode.huntingMode:	return GameControl.Instance.userData.huntGameData;
		}
		return null;
	}

	public override void	startup() {
		transform.localScale = Vector3.one;
		transform.localPosition = Vector3.zero;
		zoomType = ZoomType.noZoom;
		isPaused = false;

		GameInfo gameInfo = GameControl.Instance.gameInfo;
		int stage = gameInfo.StageNum;
		string tag = GameControl.Instance.getGameModeTag();
		MasterGameData saved = savedData();

		// Saved values (path not null, scale not -1, position not zero) win over a new roll.
		string pathName = (saved != null && saved.targetPath != null) ? saved.targetPath : StageDataProvider.Instance.getTargetPath(stage, tag);
		int scaleStep = (saved != null && saved.TargetScale >= 0) ? saved.TargetScale : StageDataProvider.Instance.getTargetScale(stage, tag);
		Vector3 pos = (saved != null && saved.targetPos.getVector3() != Vector3.zero) ? saved.targetPos.getVector3() : DCUtility.getRandomPosFromCollider(posBound);
		if(saved != null) {
			saved.targetPath = pathName;
			saved.TargetScale = scaleStep;
			saved.targetPos.setVector3(pos);
		}

		targetOriginalAnchor.position = pos;
		startPos = targetOriginalAnchor.localPosition;
		baseScale = Vector3.one * stepScale[scaleStep];
		targetOriginalAnchor.localScale = baseScale;

		movePath = null;
		if(targetPaths != null) {
			foreach(TargetPath path in targetPaths) {
				if(path.name == pathName && path.points.Length > 1)	movePath = path.points;
			}
		}
		moveSpeed = movePath != null ? StageDataProvider.Instance.getTargetSpeed(stage, tag) : 0f;
		pathIndex = 0;
		if(movePath != null)	targetOriginalAnchor.localPosition = startPos + movePath[0];
		gameInfo.targetXpos = targetOriginalAnchor.localPosition.x;

		OppPlayScreenControl opp = DCObjectProvider.Instance.getObject(DCObjectType.oppPlayScreen) as OppPlayScreenControl;
		opp.setTargetMoveSpeed(moveSpeed);

		TargetStandControl stand = DCObjectProvider.Instance.getObject(DCObjectType.targetStand) as TargetStandControl;
		stand.selectStandType(movePath != null ? 1 : 0);
		stand.setVerticalSize(scaleStep);
		stand.startup();

		base.startup();
	}

	public override void	quit() {
		DCObjectProvider.Instance.quitObject(DCObjectType.targetStand);
		base.quit();
	}

	//! 경로를 따라 일정한 속도로 돈다.
	void Update() {
		if(isPaused || movePath == null || moveSpeed <= 0f)	return;
		Vector3 next = startPos + movePath[pathIndex];
		targetOriginalAnchor.localPosition = Vector3.MoveTowards(targetOriginalAnchor.localPosition, next, moveSpeed * Time.deltaTime);
		if(targetOriginalAnchor.localPosition == next)	pathIndex = (pathIndex + 1) % movePath.Length;
		GameControl.Instance.gameInfo.targetXpos = targetOriginalAnchor.localPosition.x;
	}

	/// <summary>
	/// Score of a landing point (world): 10 down to 1 by ring, 0 off the target, 11 for gold in
	/// King of Kings. Ring radii follow the target's world scale.
	/// </summary>
	public int	getScore(Vector3 point) {
		Vector3 offset = point - targetOriginalAnchor.position;
		offset.z = 0f;
		float dist = offset.magnitude / targetOriginalAnchor.lossyScale.x;
		if(GameControl.Instance.gameMode == DCGameMode.kokMode && dist < targetSize * goldRatio)	return 11;
		for(int i = 0; i < ringRatio.Length; i++) {
			if(dist < targetSize * ringRatio[i])	return 10 - i;
		}
		return 0;
	}

	public override void	message(DCMsgType msg, object arg) {
		switch(msg) {
		case DCMsgType.interact:
			BowControl bow = DCObjectProvider.Instance.getObject(DCObjectType.bow) as BowControl;
			bow.message(DCMsgType.interact, getScore((Vector3)arg).ToString());
			break;
		}
		base.message(msg, arg);
	}

	public override void	message(DCMsgType msg) {
		BowControl bow = DCObjectProvider.Instance.getObject(DCObjectType.bow) as BowControl;
		switch(msg) {
		case DCMsgType.targetGrow:
			iTween.ScaleTo(targetOriginalAnchor.gameObject, iTween.Hash("scale", baseScale * growScale, "time", 0.3f
				, "easetype", iTween.EaseType.easeOutSine, "oncompletetarget", bow.gameObject, "oncomplete", "targetGrowEnd"));
			break;
		case DCMsgType.targetWane:
			iTween.ScaleTo(targetOriginalAnchor.gameObject, iTween.Hash("scale", baseScale, "time", 0.3f
				, "easetype", iTween.EaseType.easeInSine, "oncompletetarget", gameObject, "oncomplete", "waneEnd"));
			break;
		}
		base.message(msg);
	}

	//! 작아지기가 끝나면 다시 움직이고 활에 알린다.
	void waneEnd() {
		isPaused = false;
		BowControl bow = DCObjectProvider.Instance.getObject(DCObjectType.bow) as BowControl;
		bow.targetWaneEnd();
	}

	//! 화살이 날아가는 동안 멈춘다.
	public void	pauseTarget() {
		isPaused = true;
	}

	public Vector3	getBullseyePos() {
		return targetOriginalAnchor.position;
	}

	/// <summary>
	/// Zooms with the background (GameBGControl.zoomIn): scaled and moved to local x xPos.
	/// </summary>
	public void	zoomIn(float xPos) {
		if(zoomType != ZoomType.zoomin) {
			iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.one * DCConst.zoomAmount, "time", .5f, "easetype", iTween.EaseType.easeOutSine));
			iTween.MoveTo(gameObject, iTween.Hash("islocal", true, "x", xPos, "time", .5f, "easetype", iTween.EaseType.easeOutSine));
		}
		zoomType = ZoomType.zoomin;
	}

	public void	zoomOut() {
		if(zoomType != ZoomType.noZoom) {
			iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.one, "time", .5f, "easetype", iTween.EaseType.easeInSine));
			iTween.MoveTo(gameObject, iTween.Hash("islocal", true, "x", 0, "time", .5f, "easetype", iTween.EaseType.easeInSine));
		}
		zoomType = ZoomType.noZoom;
	}
}
