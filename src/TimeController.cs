/*
 * Counts down limitTime seconds, draining TimeObject's fill, and calls baseOnActionEnd when time
 * runs out; startup must run first to reset the timer and pick the limit.
 */
using UnityEngine;

public class TimeController : DCAnimSimpleObject {
	public UISprite TimeObject;
	public Transform scaleAnchor;
	public float limitTime = 10.0f;
	private float elapsedTime=0.0f;
	private bool isCrossBow = false;
		
	#region 彈跳出現
	public void anim_zoomPop()
	{
		actionStartAction();
		scaleAnchor.transform.localScale = Vector3.zero;
		iTween.ScaleTo(
			scaleAnchor.gameObject,
			iTween.Hash(
				"scale",Vector3.one,
				"easeType",iTween.EaseType.easeInOutQuint,
				"time",0.6f,
				"oncompletetarget",gameObject,
				"oncomplete","actionImpactAction"
			));
	}
	#endregion

	#region 監聽器
	public override void startup () {
		base.startup ();
		this.isCrossBow = false;
		var equip = GameControl.Instance.userData.getEquipItemByGroupID("BW");
		if (equip == "BW10" || equip == "BW11") {
			this.isCrossBow = true;
		}
		elapsedTime = 0.0f;
		TimeObject.fillAmount = 1;
		UITweener tw = transform.Find("anchor/Sprite (circle)").GetComponent<UITweener>();
		// The crossbow items BW10 and BW11 get 20 seconds, all others 10, and the circle tween
		// uses the same duration.
		this.limitTime = this.isCrossBow ? 20 : 10;
		tw.duration = this.limitTime;
		tw.ResetToBeginning();
		tw.PlayForward();
	}
	#endregion

	#region 每幀
	void Update () {
		elapsedTime+=Time.smoothDeltaTime;
        // The clamp keeps the fill from going negative, e.g. 10.3 of 10 seconds gives 0. Elapsed
        // time then stays at the limit, so baseOnActionEnd runs on each later frame.
        if (elapsedTime > this.limitTime) { elapsedTime = this.limitTime; }
        TimeObject.fillAmount = 1-(elapsedTime/this.limitTime);
        if(elapsedTime>=this.limitTime){ baseOnActionEnd();}
	}
	#endregion
}
