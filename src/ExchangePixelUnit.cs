/*
 * Resizes the attached NGUI sprite from its atlas entry so its width follows the screen aspect and
 * its height stays under a cap. It then keeps a glow copy behind it, tinted by the item's colour
 * from OneItemCvsReader. The glow sprite name comes from UI_Main when loaded level 1 is open and
 * from UI_End otherwise. The glow is passed by ref so the caller keeps it: it is created on the
 * first call and reused, or hidden, on later calls.
 */
using UnityEngine;

public class ExchangePixelUnit : MonoBehaviour {

	public ExchangePixelUnit () {
	}
	
	/// <summary>
	/// Short form that uses scale 1.
	/// </summary>
	public void change(UIAtlas atlas, float maxHeight, ref UISprite light, int awardIndex, GlobalDefineData.Prize_TYPE awardType) {
		change(atlas, maxHeight, 1f, ref light, awardIndex, awardType);
	}

	public void change(UIAtlas atlas, float maxHeight, float scale, ref UISprite light, int awardIndex, GlobalDefineData.Prize_TYPE awardType) {
		// Any enabled UIStretch is turned off first, so it cannot later override the size set
		// below.
		UIStretch myUIStretch = this.gameObject.GetComponent<UIStretch>();
		if (myUIStretch != null && myUIStretch.enabled == true) {
			myUIStretch.enabled = false;
		}
		
		UISprite mySprite = this.gameObject.GetComponent<UISprite>();
		if (mySprite != null) {
			UISpriteData myData = atlas.GetSprite(mySprite.spriteName);
			// If the atlas has no entry for the sprite, the method prints a message and returns
			// before any resize or glow work.
			if (myData == null) {
				print ("kong");
				GunshipGameLogShow.Instance.FuncShowLogic();
				return;
			}

			if (mySprite.spriteName.Equals("qiandaojiangli-tili")) {
				maxHeight *= 0.7f;
			}
			
			float width = myData.width * scale;
			float height = myData.height * scale;
			// Width is the atlas width scaled by how much wider the screen is than 16:9 at 720
			// height. For 1920x1080: 1080/720 = 1.5, 1920/1.5 = 1280, 1280/1280 = 1, so the width
			// is unchanged. For 2560x1080 the factor is about 1.33, so 100 becomes 133.
			float real_width = Screen.width / (Screen.height * 1f / 720f) / 1280f * width;
			// When the height reaches the cap, both sides shrink by the same ratio. For example,
			// width 100, height 200 and maxHeight 150 give width 75 and height 150.
			if (height >= maxHeight) {
				real_width = real_width / height * maxHeight;
				height = maxHeight;
			}
			
			mySprite.width = (int)real_width;
			mySprite.height = (int)height;

			string lightName = string.Empty;
			if (Application.loadedLevel == 1) {
				lightName = UI_Main.instance.getPrizeLightSpringName(awardIndex, awardType);
			} else {
				lightName = UI_End.instance.getAwardLightSpringName(awardIndex, awardType);
			}

			// An empty name hides an existing glow and creates none.
			if (!lightName.Equals(string.Empty)) {
				if (light == null) {
					// The glow is a clone of this sprite, drawn one depth below it and placed
					// under the same parent with the same local position and scale.
					light = Instantiate(mySprite) as UISprite;
					light.depth -= 1;
					light.transform.parent = this.gameObject.transform.parent;
					light.transform.localPosition = this.gameObject.transform.localPosition;
					light.transform.localScale = this.gameObject.transform.localScale;

					// The button, collider and ExchangePixelUnit components are stripped from the
					// clone, so it cannot receive clicks or run this resize itself.
					if (light.gameObject.GetComponent<UI_BaseButton>() != null) {
						Destroy(light.gameObject.GetComponent<UI_BaseButton>());
					}
					if (light.gameObject.GetComponent<BoxCollider>() != null) {
						Destroy(light.gameObject.GetComponent<BoxCollider>());
					}
					if (light.gameObject.GetComponent<UIButton>() != null) {
						Destroy(light.gameObject.GetComponent<UIButton>());
					}
					if (light.gameObject.GetComponent<ExchangePixelUnit>() != null) {
						Destroy(light.gameObject.GetComponent<ExchangePixelUnit>());
					}
				}

				NGUITools.SetActive(light.gameObject, true);

				OneItemCvsReader.ItemProperty myItem = OneItemCvsReader.instance.getItemProperty(awardIndex);
				// White, blue and green items get their own tint; every other item colour falls to
				// the last tint. All of them use alpha 0.8.
				if (myItem.itemColor == OneItemCvsReader.COLOR.WHITE) {
					light.color = new Color(1f, 1f, 1f, 0.8f);
				} else if (myItem.itemColor == OneItemCvsReader.COLOR.blue) {
					light.color = new Color(26/255f, 113/255f, 217/255f, 0.8f);
				} else if (myItem.itemColor == OneItemCvsReader.COLOR.green) {
					light.color = new Color(26/255f, 217/255f, 65/255f, 0.8f);
				} else {
					light.color = new Color(199/255f, 41/255f, 211/255f, 0.8f);
				}

				light.spriteName = lightName;

				

				// Glow size is a multiple of the final sprite size, chosen by exact scale and by
				// name. For example, scale 1, sprite width 100 and a gangcai name give a glow
				// width of 145. Scales other than 1, 0.5 and 0.7 leave the glow at its existing
				// size.
				if (scale == 1f) {
					if (lightName.Contains("gangcai_0_g") || lightName.Contains("chilun_0_gy")) {
						light.width = (int)(mySprite.width * 1.45f);
						light.height = (int)(mySprite.height * 1.45f);
					} else if (lightName.Contains("danyao_0_g")) {
						light.width = (int)(mySprite.width * 1.33f);
						light.height = (int)(mySprite.height * 1.33f);
					} else {
						light.width = (int)(mySprite.width * 1.35f);
						light.height = (int)(mySprite.height * 1.35f);
					}
				} else if (scale == 0.5f) {
					if (lightName.Contains("gangcai_0_g")) {
						light.width = (int)(mySprite.width * 1.7f);
						light.height = (int)(mySprite.height * 1.7f);
					} else if (lightName.Contains("danyao_0_g")) {
						light.width = (int)(mySprite.width * 1.57f);
						light.height = (int)(mySprite.height * 1.57f);
					} else {
						light.width = (int)(mySprite.width * 1.6f);
						light.height = (int)(mySprite.height * 1.6f);
					}
				} else if (scale == 0.7f) {
					if (lightName.Contains("gangcai_0_g")) {
						light.width = (int)(mySprite.width * 1.55f);
						light.height = (int)(mySprite.height * 1.55f);
					} else if (lightName.Contains("danyao_0_g")) {
						light.width = (int)(mySprite.width * 1.44f);
						light.height = (int)(mySprite.height * 1.44f);
					} else {
						light.width = (int)(mySprite.width * 1.45f);
						light.height = (int)(mySprite.height * 1.45f);
					}
				}
			} else {
				if (light != null) {
					NGUITools.SetActive(light.gameObject, false);
				}
			}
		}
		
		GunshipGameLogShow.Instance.FuncShowLogic();
	}
}
