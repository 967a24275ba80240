/*
 * Holds inspector references to a description object, two prize sprites, a prize count label and a
 * shine object; FormerlySerializedAs keeps older serialized data.
 */
using UnityEngine;

using UnityEngine.Serialization;


public class SlotInfoUnit : MonoBehaviour {

	
	[FormerlySerializedAs("destribe")]
    public GameObject describe;

	[FormerlySerializedAs("awardType")]
	public UISprite prizeType;
	
	[FormerlySerializedAs("awardTypeLight")]
	public UISprite prizeTypeLight;
	
	[FormerlySerializedAs("awardCount")]
	public UILabel prizeCount;

	[FormerlySerializedAs("shine")]
	public GameObject shineGo;
	
}
