/*
 * Each enable sets a random local rotation on all three axes.
 */
using UnityEngine;

public class StartToRotate : MonoBehaviour {
	
	void OnEnable(){
		this.transform.localEulerAngles=new Vector3(Random.Range(0f,360f),Random.Range(0f,360f),Random.Range(0f,360f));
	}
}
