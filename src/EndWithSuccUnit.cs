/*
 * Holds the inspector references for a success result panel: the shine sprite, its backing and
 * fade tween, the next, retry and next-level buttons, three stars with their backs, prize labels
 * and four coin slots. Each coin slot has a sprite, a light sprite, a count label and a
 * background. The class declares no methods, only these references.
 */
using UnityEngine;
using UnityEngine.Serialization;

public class EndWithSuccUnit : MonoBehaviour {

	/// <summary>
	/// Sets the length of the four coin arrays, so index 0 to 3 of each array describes the same
	/// slot.
	/// </summary>
	const int PIECE_COUNT = 4;

	/// <summary>
	/// Each FormerlySerializedAs attribute lets Unity load a value saved under the old field name,
	/// so renaming a field keeps its scene and prefab links.
	/// </summary>
	[FormerlySerializedAs("successDoubleCoinParent")]
	public GameObject successWithDoubleCoinParent;

	[FormerlySerializedAs("successShine")]
	public UISprite succShine;

	[FormerlySerializedAs("successShineBack")]
	public GameObject succShineBack;

	[FormerlySerializedAs("successShineAlpha")]
	public TweenAlpha succShineAlpha;

	[FormerlySerializedAs("successParentObj")]
	public GameObject succParentObj;

	[FormerlySerializedAs("successNext")]
	public GameObject succToNext;

	[FormerlySerializedAs("successRetry")]
	public GameObject succToRetry;

	[FormerlySerializedAs("successNextLevel")]
	public GameObject succToNextLevel;

	[FormerlySerializedAs("star")]
	public GameObject[] succStar = new GameObject[3];

	[FormerlySerializedAs("starBackScale")]
	public GameObject[] succStarBackScale = new GameObject[3];

	[FormerlySerializedAs("pieceParent")]
	public GameObject coinParent;

	[FormerlySerializedAs("successAllAwardCount")]
	public UILabel succAllPrizeCount;

	[FormerlySerializedAs("successAwardCount")]
	public UILabel[] succPrizeCount = new UILabel[2];

	[FormerlySerializedAs("piece")]
	public UISprite[] coin = new UISprite[PIECE_COUNT];

	[FormerlySerializedAs("pieceLight")]
	public UISprite[] coinLight = new UISprite[PIECE_COUNT];

	[FormerlySerializedAs("pieceCount")]
	public UILabel[] coinCount = new UILabel[PIECE_COUNT];

	[FormerlySerializedAs("pieceBackground")]
	public GameObject[] coinBackground = new GameObject[PIECE_COUNT];

}
