using UnityEngine;

/// <summary>
/// The score that pops up where an arrow hit (prefab `ptc/scorePop`): it shows the number and
/// removes itself a moment later.
/// </summary>
public class ScorePopControl : MonoBehaviour {
	public UILabel	numberLabel;
	public float	lifeTime = 1f;		//! 사라질 때까지의 시간(초).

	public void	setNumber(int num) {
		numberLabel.text = num.ToString();
		Destroy(gameObject, lifeTime);
	}
}
