// Stand-in for NGUI (UISprite): a widget showing one sprite of an atlas by name.
public class UISprite : UIWidget
{
	public string spriteName;
	/// Part of the sprite shown by filled sprites, 0..1.
	public float fillAmount = 1f;

	/// Sizes the widget to its sprite; there is no atlas here, so the size stays as it is.
	public void MakePixelPerfect()
	{
	}
}
