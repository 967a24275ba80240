/*
 * Each physics step adds a torque of 1 around world y to its Rigidbody.
 */
using UnityEngine;

public class RigidAddTorque : MonoBehaviour
{
	void Start ()
    {
    }
    void FixedUpdate()
    {
        GetComponent<Rigidbody>().AddTorque(new Vector3(0, 1f, 0));
    }
}
