/*
 * setFalse deactivates this object together with all of its children.
 */
using UnityEngine;

public class IncidentAnimation : MonoBehaviour
{
    public void setFalse()
    {
        gameObject.SetActiveRecursively(false);
    }
}
