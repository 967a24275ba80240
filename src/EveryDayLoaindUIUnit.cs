/*
 * Holds only one inspector reference, to a background UI object.
 */
using UnityEngine;

public class EveryDayLoaindUIUnit : MonoBehaviour {

	public GameObject backgroundUI;

}
