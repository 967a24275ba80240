/*
 * Runs a repeating sweep over the first starCount star materials: each sweep moves the control
 * texture offset from startPos to endPos while fading alpha through curve, then zeroes alpha,
 * waits intervalTime and repeats until end is called.
 */
using UnityEngine;

public class StartToMove : MonoBehaviour {

    public float startPos=0.4f;
    public float endPos=-0.4f;
    public float speed=-0.8f;
    public float intervalTime=2f;


    public int starCount;
    
    public AnimationCurve curve;

    public Material[] starMaterial=new Material[7];

    

    private bool isEachStart=false;

    private bool isStart=false;

    private float pro;

    private float startTime;

    public void start(int starCount){
        
        this.starCount=starCount;

        isEachStart=true;
        isStart=true;

        // All seven materials are cleared, so stars past starCount stay hidden; starCount must not
        // exceed seven.
        for(int i=0;i<7;i++){

            starMaterial[i].SetFloat("_Alpha",0f);
        }

        pro=startPos;
		
		GunshipGameLogShow.Instance.GameShowUpdate ();
    }

    public void end(){
        isStart=false;
    }
	
	// Update is called once per frame
	void Update () {

        if(isStart){

            if(isEachStart){

                // With the defaults, pro falls from 0.4 by 0.8 per second and reaches -0.4 after 1
                // s; speed must point toward endPos for the sweep to end.
                pro+=speed*Time.deltaTime;
                
                if(pro<=endPos){

                    pro=endPos;

                    isEachStart=false;
                    
                    startTime=Time.time;

                    for(int i=0;i<starCount;i++){
                        starMaterial[i].SetFloat("_Alpha",0f);
                    }
                }
                else{

                    // Progress runs from 0 at startPos to 1 at endPos, e.g. pro 0 gives
                    // (0-0.4)/(-0.8) = 0.5.
                    float sweepProgress=(pro-startPos)/(endPos-startPos);
                
                    for(int i=0;i<starCount;i++){
                        
                        starMaterial[i].SetFloat("_Alpha",curve.Evaluate(sweepProgress));
                        starMaterial[i].SetTextureOffset("_ControlTex",new Vector2(pro,0));
                    }

                }

            }
            else{
                if(Time.time-startTime>=intervalTime){

                    isEachStart=true;
                    pro=startPos;
                }
            }


        }

		GunshipGameLogShow.Instance.GameShowUpdate ();
	}
}
