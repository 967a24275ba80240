/*
 * Each enable randomizes the local Z angle, records the start time and picks max between 0.05 and
 * 0.12 in size, with the sign chosen by a coin flip.
 */
using UnityEngine;

public class StartToRotateZ : MonoBehaviour {	
	private float max;
	
	private float min;
	
	private float startTime;
	
	private float stayTime=0.5f;
	
	void OnEnable(){
		this.transform.localEulerAngles=new Vector3(transform.localEulerAngles.x,transform.localEulerAngles.y,Random.Range(0f,360f));
		startTime=Time.time;
		if(Random.Range(0,2)==0)
		{
			max=Random.Range(-0.12f,-0.05f);
		}
		else
		{
			max=Random.Range(0.05f,0.12f);
		}
		
		GunshipGameLogShow.Instance.GameShowUpdate ();
	}
	
	void Update () {
	}
}
