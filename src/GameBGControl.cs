/*
 * Picks the in-game background picture for the current game mode and stage, and zooms it in and
 * out with iTween. Startup first resets the scale, the position and the zoom state. It then picks
 * a texture from the mode's array by stage number, while hunting mode shows a separate foreground
 * and background pair instead. zoomIn and zoomOut record the current state in zoomType, so a
 * repeated call does not start a tween toward the state the picture already has.
 */
using UnityEngine;

public class GameBGControl : DCAnimSimpleObject {

	public Texture[] textures;
	public Texture[] masterTextures;
	public Texture[] sigleTexture;
	public Texture[] huntingFwTexture;
	public Texture[] huntingBgTexture;
	public Texture[] kokTexture;
	
	public UITexture textureComponent;
	public UITexture huntingGameBGComponent;
	public UITexture huntingGameFWComponent;
	
	/// <summary>
	/// Holds the enum's default value until startup sets noZoom, and each zoom call checks it
	/// before tweening.
	/// </summary>
	ZoomType zoomType ;
	
	public void zoomIn(float xPos) {
		
		// Tweens only when not already zoomed in, but zoomType is set either way, so a second
		// zoomIn with a different xPos does not pan the picture.
		if(zoomType != ZoomType.zoomin) {
			iTween.ScaleTo (textureComponent.gameObject,
			                iTween.Hash("scale", new Vector3 (DCConst.zoomAmount, DCConst.zoomAmount, DCConst.zoomAmount)
					, "time", .5f
					, "easetype", iTween.EaseType.easeOutSine));
			
			
			// Pans along local x only, over the same half second as the scale, so the enlarged
			// picture shifts toward xPos.
			iTween.MoveTo (textureComponent.gameObject,
			               iTween.Hash("islocal", true
					, "x", xPos
					, "time", .5f
					, "easetype", iTween.EaseType.easeOutSine));
		}
		
		zoomType = ZoomType.zoomin;
	}
	
	public void zoomOut() {
		
		if(zoomType != ZoomType.noZoom) {
			iTween.ScaleTo (textureComponent.gameObject,
			                iTween.Hash("scale", Vector3.one
					, "time", .5f
					, "easetype", iTween.EaseType.easeInSine));
			
			iTween.MoveTo (textureComponent.gameObject,
			               iTween.Hash("islocal", true
					, "x", 0
					, "time", .5f
					, "easetype", iTween.EaseType.easeInSine));
		}
		zoomType = ZoomType.noZoom;
	}
	
	public override void startup() {
		// Undoes any zoom left from an earlier game, and zoomType is reset to match the picture.
		textureComponent.transform.localScale = Vector3.one;
		textureComponent.transform.localPosition = Vector3.zero;
		zoomType = ZoomType.noZoom;

		switch(GameControl.Instance.gameMode) {

		case DCGameMode.singleMode:
			huntingGameFWComponent.gameObject.SetActive( false );
			textureComponent.enabled = true;
			// Stage 1 maps to index 0 and later stages wrap around the array: with 4 textures,
			// stage 6 gives (6 - 1) % 4 = 1.
			int textureIndex = (GameControl.Instance.gameInfo.StageNum - 1) % sigleTexture.Length;
			textureComponent.mainTexture = sigleTexture[textureIndex];
			break;

		case DCGameMode.classicMode:
			huntingGameFWComponent.gameObject.SetActive( false );
			textureComponent.enabled = true;
			textureIndex = (GameControl.Instance.gameInfo.StageNum - 1) % textures.Length;
			textureComponent.mainTexture = textures[textureIndex];
			break;
			
		case DCGameMode.kokMode:
			huntingGameFWComponent.gameObject.SetActive( false );
			textureComponent.enabled = true;
			textureIndex = (GameControl.Instance.gameInfo.StageNum - 1) % kokTexture.Length;
			textureComponent.mainTexture = kokTexture[textureIndex];
			break;
			
		case DCGameMode.masterMode:
			huntingGameFWComponent.gameObject.SetActive( false );
			textureComponent.enabled = true;
			textureIndex = (GameControl.Instance.gameInfo.StageNum - 1) % masterTextures.Length;
			textureComponent.mainTexture = masterTextures[textureIndex];
			break;
		// Hunting mode turns off the main texture and uses the foreground and background pair.
		// Both arrays share one index, taken modulo the foreground array's length, so the
		// background array needs at least as many entries.
		case DCGameMode.huntingMode:
			huntingGameFWComponent.gameObject.SetActive( true );
			textureComponent.enabled = false;
			textureIndex = (GameControl.Instance.gameInfo.StageNum - 1) % huntingFwTexture.Length;
			huntingGameFWComponent.mainTexture = huntingFwTexture[textureIndex];
			huntingGameBGComponent.mainTexture = huntingBgTexture[textureIndex];
			break;

		}


		// Runs after the textures are chosen, so the base startup shows the finished background.
		base.startup ();
	}
}
