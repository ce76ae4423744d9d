/// <summary>
/// One request in the GPGSControl / UserDataControl queues. It starts in TransState.ready, the
/// state the queues start requests from.
/// </summary>
public class TransmitEntity {
	public string		transmitType;	//! 요청 종류 ("auth", "submitScore", ...).
	public int			arg;			//! 요청 값 (제출할 점수).
	public int			groupID;		//! 같은 그룹은 하나씩 차례로 처리된다 (0 ~ 31).
	public TransState	tState;

	public TransmitEntity(string tType, int groupID) : this(tType, 0, groupID) {
	}

	public TransmitEntity(string tType, int arg, int groupID) {
		transmitType = tType;
		this.arg = arg;
		this.groupID = groupID;
		tState = TransState.ready;
	}
}
