/// <summary>
/// Makes a name from the game service (in any language) fit to show in a label.
/// </summary>
public static class MultiLangCorrect {
	//! 표시할 문자열. 이 렌더러는 어떤 글자든 보여주므로 없는 이름만 빈 문자열로 바꾼다.
	public static string	getCorrectString(string str) {
		return str ?? string.Empty;
	}
}
