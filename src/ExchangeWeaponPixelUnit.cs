/*
 * Forces the attached NGUI sprite to a fixed 150 by 66 size, after turning off any enabled
 * UIStretch that would resize it. The short overload passes scale 1.
 */
using UnityEngine;

public class ExchangeWeaponPixelUnit : MonoBehaviour {

	public ExchangeWeaponPixelUnit () {
	}

	public void change(UIAtlas atlas, float maxHeight) {
		change(atlas, maxHeight, 1f);
	}
	
	public void change(UIAtlas atlas, float maxHeight, float scale) {
		UIStretch myUIStretch = this.gameObject.GetComponent<UIStretch>();
		if (myUIStretch != null && myUIStretch.enabled == true) {
			myUIStretch.enabled = false;
		}
		
		UISprite mySprite = this.gameObject.GetComponent<UISprite>();
		if (mySprite != null) {
			UISpriteData myData = atlas.GetSprite(mySprite.spriteName);
			
			float height = myData.height * scale;
			float width = myData.width * scale;

			mySprite.width = 150;
			mySprite.height = 66;
		}
		
		GunshipGameLogShow.Instance.GameShowUpdate();
	}
}
