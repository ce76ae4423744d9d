// Stand-in for NGUI (UIRoot): the top of the UI with fixed-size scaling.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
	/// The virtual screen height the UI is laid out for.
	public int manualHeight = 720;

	/// The height in use; with fixed-size scaling it is manualHeight.
	public int activeHeight
	{
		get { return manualHeight; }
	}
}
