using UnityEngine;

/// <summary>
/// The title's background. GameControl sets _titleStatus for each menu step and the object of
/// that status is shown; the title anchor moves for the Android (top) or iOS (centre) layout.
/// </summary>
public class TitleBgControl : DCAnimSimpleObject {
	public enum TitleStatus {
		normal,
		gameSelect,
		stageSelect
	}

	public TitleStatus	_titleStatus = TitleStatus.normal;	//! 현재 타이틀 상태.

	public GameObject[]	statusObjects;		//! 상태별로 보이는 오브젝트 (normal, gameSelect, stageSelect 순).
	public Transform	titleAnchor;		//! 타이틀 로고의 앵커.
	public Vector3		topPosition;		//! Android 배치에서 앵커의 위치.
	public Vector3		centerPosition;		//! iOS 배치에서 앵커의 위치.

	/// <summary>
	/// Puts the title at the top (Android layout and the game-mode select).
	/// </summary>
	public void	titleTopOffset() {
		titleAnchor.localPosition = topPosition;
	}

	/// <summary>
	/// Puts the title in the centre (iOS layout).
	/// </summary>
	public void	titleCenterOffset() {
		titleAnchor.localPosition = centerPosition;
	}

	//! 상태가 바뀌면 그 상태의 오브젝트만 보인다.
	void	Update() {
		DCObject.tabSelect(statusObjects, (int)_titleStatus);
	}
}
