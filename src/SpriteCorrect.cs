/*
 * On start, scales the UISprite height by screen aspect against 800x480, e.g. 1280x720 gives
 * 1280/(720/480)/800 ≈ 1.07.
 */
using UnityEngine;

public class SpriteCorrect : MonoBehaviour {
	
    private UISprite sprite;

	void Start () {

        sprite = gameObject.GetComponent<UISprite>();

        if(sprite!=null)
        {
            float myScale = Screen.width / (Screen.height / 480f) / 800f;

            sprite.height = (int)(myScale * sprite.height);
        }
		GunshipGameLogShow.Instance.FuncShowLogic ();
	}
	
}
