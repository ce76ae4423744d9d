/*
 * Flies each coin from this object to endPoint along a three-point path whose midpoint and end are
 * nudged at random. Starts are spread 0.1 s apart after a 0.3 s delay, and coinEnd hides one coin
 * per arrival and quits after the last.
 */
using UnityEngine;

public class CoinSupplyAnimControl : DCAnimSimpleObject
{
	public GameObject[] coinObject;
	public Transform endPoint;
	
	private int coinCount;
	
	public override void startup()
	{
		base.startup();
		
		coinCount = 0;
		
		for (int i = 0; i < coinObject.Length; i ++)
		{
			coinObject[i].SetActive(true);
			
			coinObject[i].transform.position = new Vector3(-1000f, -1000f, -1000f);
			
			iTween.MoveTo(coinObject[i], iTween.Hash(
				"time" , 0.5f,
				"delay" , 0.1f * i + 0.3f,
				"movetopath" , false,
				"path" , 
				new Vector3[3] {
				transform.position,
				Vector3.Lerp(transform.position, endPoint.position, 0.5f)
					+ new Vector3(Random.Range(-0.05f , 0.05f), 0f, 0f)
					,
				endPoint.position
					+ new Vector3(Random.Range(-0.05f , 0.05f), 0f, 0f)
					 }
				,
				"oncompletetarget" , gameObject,
				"oncomplete" , "coinEnd",
				"easetype" , iTween.EaseType.easeInOutQuad
				
			));
		}
	}
	
	public void coinEnd()
	{
		// Equal durations with rising delays make coins arrive in index order, so the counter
		// hides the coin that just landed.
		coinObject[coinCount ++].SetActive(false);
		DCUtility.soundPop("coin");
		
		if (coinCount >= coinObject.Length)
		{
			quit();
		}
	}
}
