/*
 * setSelfFalse deactivates this object and all of its children.
 */
using UnityEngine;

public class SO_ActiveSelf : MonoBehaviour {

    public SO_ActiveSelf()
    {
    }

    public void setSelfFalse()
    {
        gameObject.SetActiveRecursively(false);
	}
	
}
