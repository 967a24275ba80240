using UnityEngine;

/// <summary>
/// Flies a received coin or diamond prize from where the player tapped (UI_BaseButton's press
/// position for that finger) to its counter on the item bar, on the itemUIPanelGo panel. When it
/// lands, the counter counts up to the saved amount (UI_OneItem.addCoin / addDiamond); the prize
/// itself is already saved by then. A second prize of the same kind in flight adds to it.
/// </summary>
public class GetPrizeItemAniUI : MonoBehaviour
{
    public static GetPrizeItemAniUI instance;

    //奖励飞行动画所在的面板
    public GameObject itemUIPanelGo;
    //飞行的金币与钻石
    public GameObject coinAniGo;
    public GameObject diamondAniGo;
    //飞行时间, 与 UI_Main 0.8 秒后的音效对应
    public float aniTime = 0.8f;

    private const int COIN = 0;
    private const int DIAMOND = 1;
    private GameObject[] aniGoArr = new GameObject[2];
    private Vector3[] startPosArr = new Vector3[2];
    private float[] startTimeArr = new float[2];
    private int[] aniCountArr = new int[2];

    void Awake()
    {
        instance = this;
        aniGoArr[COIN] = coinAniGo;
        aniGoArr[DIAMOND] = diamondAniGo;
        NGUITools.SetActive(coinAniGo, false);
        NGUITools.SetActive(diamondAniGo, false);
    }

    public void setCoinAni(int count, int fingerId)
    {
        startAni(COIN, count, fingerId);
    }

    public void setDiaAni(int count, int fingerId)
    {
        startAni(DIAMOND, count, fingerId);
    }

    private void startAni(int kind, int count, int fingerId)
    {
        aniCountArr[kind] += count;
        startPosArr[kind] = UI_BaseButton.getPressPostion(fingerId);
        startTimeArr[kind] = Time.realtimeSinceStartup;
        NGUITools.SetActive(itemUIPanelGo, true);
        NGUITools.SetActive(aniGoArr[kind], true);
        aniGoArr[kind].transform.position = startPosArr[kind];
    }

    void Update()
    {
        for (int kind = COIN; kind <= DIAMOND; kind++)
        {
            if (aniCountArr[kind] == 0)
            {
                continue;
            }
            GameObject target = kind == COIN ? UI_OneItem.instance.CoinObj : UI_OneItem.instance.DiamondObj;
            float pro = (Time.realtimeSinceStartup - startTimeArr[kind]) / aniTime;
            aniGoArr[kind].transform.position = Vector3.Lerp(startPosArr[kind], target.transform.position, Mathf.Min(1f, pro));
            if (pro >= 1f)
            {
                int count = aniCountArr[kind];
                aniCountArr[kind] = 0;
                NGUITools.SetActive(aniGoArr[kind], false);
                if (kind == COIN)
                {
                    UI_OneItem.instance.addCoin(count, DocFileData.coinCount - count);
                }
                else
                {
                    UI_OneItem.instance.addDiamond(count, DocFileData.diamondCount - count);
                }
            }
        }
    }
}
