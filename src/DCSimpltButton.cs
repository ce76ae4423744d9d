using UnityEngine;

/// <summary>
/// A button that tells its target which item was tapped: OnClick sends message(interact,
/// interactID) to target.
/// </summary>
public class DCSimpltButton : MonoBehaviour {
	public DCObject	target;		//! 메시지를 받을 객체 (예: 스테이지 선택 페이지).
	public string	interactID;	//! 보낼 값 (예: 체크포인트 번호).

	public void	OnClick() {
		if(target != null)	target.message(DCMsgType.interact, interactID);
	}
}
