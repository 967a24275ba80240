/*
 * Holds inspector references for one level entry's UI: three-slot arrays of star objects, a star
 * parent, a padlock object and a map sprite. FormerlySerializedAs keeps values that were saved
 * under the old field names.
 */
using UnityEngine;
using UnityEngine.Serialization;

public class LevelInfoUnit : MonoBehaviour
{
    [FormerlySerializedAs("shineStar")]
    public GameObject[] shineStarArr = new GameObject[3];
    [FormerlySerializedAs("star")]
    public GameObject[] starArr = new GameObject[3];
    [FormerlySerializedAs("starAni")]
    public GameObject[] starAniArr = new GameObject[3];
    [FormerlySerializedAs("starParent")]
    public GameObject starParentGo;
    [FormerlySerializedAs("suo")]
    public GameObject padlock;
    public UISprite mapSprite;
}
