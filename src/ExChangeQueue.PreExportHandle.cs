/*
 * At Start, sets both shadow materials' render queue to 3000, Unity's Transparent queue.
 */
using UnityEngine;

public class ExchangeQueue : MonoBehaviour {

	public Material shadowQueue1;
	public Material shadowQueue2;

	// Use this for initialization
	void Start () {
		shadowQueue1.renderQueue = 3000;
		shadowQueue2.renderQueue = 3000;
	}
}
