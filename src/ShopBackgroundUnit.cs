/*
 * Each time the object is enabled, restarts a looping 2.5 s fill on its UISprite from 0, taking
 * fillAmount from curve at the loop's normalized time; disabling stops it.
 */
using UnityEngine;

public class ShopBackgroundUnit : MonoBehaviour {

    public bool isStart;

    public AnimationCurve curve;

    private float allTime;

    private UISprite mySprite;

    private float start;

    private float StartTime;

    void OnDisable(){
        isStart=false;
    }

    void OnEnable(){
        if (mySprite == null) {
            mySprite=this.gameObject.GetComponent<UISprite>();
        }

        isStart=true;
        StartTime=Time.time;
        allTime=2.5f;

        mySprite.fillAmount=0;

		GunshipGameLogShow.Instance.GameShowUpdate ();
    }

	// Update is called once per frame
	void Update () {
        if(isStart){

            float elapsed = Time.time - StartTime;
            if (elapsed > allTime)
            {
                // Wraps elapsed into one loop, e.g. 6.0 s becomes 6.0 - 2*2.5 = 1.0 s, so curve is
                // read at 0.4.
                elapsed = elapsed - ((int)(elapsed / allTime) * allTime);
            }

            mySprite.fillAmount=curve.Evaluate(elapsed/allTime);
        }

		GunshipGameLogShow.Instance.FuncShowLogic ();
	
	}
}
