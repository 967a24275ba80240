/*
 * Applies a constant forward force to the rigidbody each physics step while F1 is held.
 */
using UnityEngine;

public class AI_Accurate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	public float force = 10f;
	
	void FixedUpdate () {
		if(Input.GetKey(KeyCode.F1))
		{
			rigidbody.AddForce(transform.forward * force, ForceMode.Force);
		}
	}
}
