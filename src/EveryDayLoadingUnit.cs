/*
 * Holds the inspector references for a daily reward panel: a top UI object, a close button, and
 * per-slot fade tweens, chosen markers and can-receive markers, each array sized by
 * RECIVE_BAG_COUNT.
 */
using UnityEngine;
using UnityEngine.Serialization;

public class EveryDayLoadingUnit : MonoBehaviour {

	const int RECIVE_BAG_COUNT = 5;

	[FormerlySerializedAs("upNGUI")]
	public GameObject upUI;

	public GameObject closeButton;

	[FormerlySerializedAs("awardObj")]
	public TweenAlpha[] prizeObj = new TweenAlpha[RECIVE_BAG_COUNT];

	[FormerlySerializedAs("chooseObj")]
	public GameObject[] choosedObj = new GameObject[RECIVE_BAG_COUNT];

	[FormerlySerializedAs("nowCanReciveObj")]
	public GameObject[] nowCanReceiveObj = new GameObject[RECIVE_BAG_COUNT];

}
