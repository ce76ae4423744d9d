// Stand-in for NGUI (UIButton): a button whose normal sprite is shown on its UISprite.
using UnityEngine;

public class UIButton : MonoBehaviour
{
	string mNormalSprite;

	/// The sprite of the idle button; setting it changes the sprite on the same object.
	public string normalSprite
	{
		get { return mNormalSprite; }
		set
		{
			mNormalSprite = value;
			UISprite sprite = GetComponent<UISprite>();
			if (sprite != null) sprite.spriteName = value;
		}
	}
}
