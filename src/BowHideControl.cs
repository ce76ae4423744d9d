/*
 * Dims targetSprite to half opacity while a collider tagged targetHide overlaps this trigger, and
 * restores full opacity on exit.
 */
using UnityEngine;

public class BowHideControl : MonoBehaviour
{
	public UISprite targetSprite;

	void Start()
	{
	}

	void Update()
	{
	}
	
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "targetHide" && targetSprite != null)
		{
			targetSprite.alpha = 0.5f;
		}
	}
	
	void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "targetHide" && targetSprite != null)
		{
			targetSprite.alpha = 1f;
		}
	}
}
