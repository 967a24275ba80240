/*
 * Grants store purchases. affordStart sends a product index to PlatformCenter billing and reports
 * the attempt. affordSuccess matches the returned sign against COIN_SIGN and calls doAddCoin,
 * which credits the reward, saves and reports completion. Indices 0 to 5 are coin packs, 6 to 11
 * diamond packs, 12 adds enemies and 13 doubles prizes, and the one instance lives across scene
 * loads.
 */
using UnityEngine;

/// <summary>
/// 支付操作中心
/// </summary>
public class Afford : MonoBehaviour
{
    /// <summary>
    /// 货版增加值
    /// </summary>
    public int[] addCoin = new int[6];
    /// <summary>
    /// 钻石增加值
    /// </summary>
    public int[] addDiamond = new int[6];

    /// <summary>
    /// 商品Id值
    /// </summary>
    private string[] COIN_SIGN = {"coin_0","coin_1","coin_2","coin_3","coin_4","coin_5",
        "diamond_0","diamond_1","diamond_2","diamond_3","diamond_4","diamond_5","enemgy_add","award_double"};

    /// <summary>
    /// UI
    /// </summary>
    public UI_OneItem itemUI;

    public static Afford instance;

    /// <summary>
    /// 增加货版
    /// </summary>
    /// <param name="index">index</param>
    public void doAddCoin(int index)
    {
        // Ranges follow COIN_SIGN order. Coin tier 0 grants coins only, while tiers 1 to 5 also
        // turn on ad-free mode and hide the platform feature view.
        if (index < 6)
        {
            DocFileData.saveCoin(addCoin[index]);
            if (itemUI != null)
            {
                itemUI.show();
                itemUI.postUI();
            }
            if (index >= 1)
            {
                PlatformCenter.hideFreatureView();
                DocFileData.isAdFree = 1;
                if (itemUI != null)
                {
                    itemUI.adFreePost();
                }
            }
        }//<6 金币
        else if (index < 12)
        {
            // The diamond tier is index - 6, so index 8 credits addDiamond[2] = 1050; tiers above
            // 0 also set ad-free mode.
            DocFileData.saveDiamond(addDiamond[index - 6]);
            if (itemUI != null)
            {
                itemUI.show();
                itemUI.postUI();
            }

            if (index - 6 >= 1)
            {
                PlatformCenter.hideFreatureView();
                DocFileData.isAdFree = 1;
                if (itemUI != null)
                {
                    itemUI.adFreePost();
                }
            }
        }//<12 钻石
        else if (index == 12)
        {
            DocFileData.addMaxEnemy();
            if (itemUI != null)
            {
                itemUI.show();
                itemUI.extraPurchaseOk();
            }
        }//额外敌人
        else
        {
            // Any index above 12 takes the prize-double path.
            DocFileData.setPrizeDouble();
            if (itemUI != null)
            {
                itemUI.show();
                itemUI.extraPurchaseOk();
            }
        }//奖励X2
        // Saved once after any branch; the purchase is then reported with 1 for the same index
        // ranges, whereas affordStart reports with 0.
        DocFileData.save();
        if (index >= 0 && index <= 5)
        {
            PlatformCenter.buyCoin(index, 1);
        }
        else if (index >= 6 && index <= 11)
        {
            PlatformCenter.buyDiamond(index - 6, 1);
        }
        else if (index == 12)
        {
            PlatformCenter.buyEnemyAdd(1);
        }
        else
        {
            PlatformCenter.buyGoldDouble(1);
        }
        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void init()
    {
        // The fixed amounts written at Start replace any values set on the public arrays.
        addCoin[0] = 50000;
        addCoin[1] = 125000;
        addCoin[2] = 262500;
        addCoin[3] = 550000;
        addCoin[4] = 1500000;
        addCoin[5] = 3250000;

        addDiamond[0] = 200;
        addDiamond[1] = 500;
        addDiamond[2] = 1050;
        addDiamond[3] = 2200;
        addDiamond[4] = 6000;
        addDiamond[5] = 13000;
        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    /// <summary>
    /// 开始购买
    /// </summary>
    /// <param name="id">商品id</param>
    /// <param name="itemUI">提醒UI</param>
    public void affordStart(int id, UI_OneItem itemUI)
    {
        this.itemUI = itemUI;
        // Ids outside COIN_SIGN start nothing.
        if (id >= 0 && id < COIN_SIGN.Length)
        {
            PlatformCenter.callBilling(id);
            if (id >= 0 && id <= 5)
            {
                PlatformCenter.buyCoin(id, 0);
            }
            else if (id >= 6 && id <= 11)
            {
                PlatformCenter.buyDiamond(id - 6, 0);
            }
            else if (id == 12)
            {
                PlatformCenter.buyEnemyAdd(0);
            }
            else
            {
                PlatformCenter.buyGoldDouble(0);
            }
        }
        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    /// <summary>
    /// 购买成功
    /// </summary>
    /// <param name="sign">购买标示符</param>
    public void affordSuccess(string sign)
    {
        bool isHaveSign = false;
        int index = 0;
        // The first entry the sign contains wins, in array order, so a sign containing diamond_2
        // gives index 8. With no match nothing is granted, although the log still prints 0.
        for (int i = 0; i < COIN_SIGN.Length; i++)
        {
            if (sign.Contains(COIN_SIGN[i]))
            {
                isHaveSign = true;
                index = i;
                break;
            }
        }
        Debug.Log("unity purchaseSuccess sign " + index);
        if (isHaveSign)
        {
            doAddCoin(index);
        }
        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    private void Start()
    {
        // Later copies destroy their own GameObject, so the first instance, with its init amounts,
        // persists through DontDestroyOnLoad.
        if (instance != null)
        {
            Destroy(this.gameObject);
        }
        else
        {
            init();

            instance = this;
            this.gameObject.name = this.GetType().ToString();
            DontDestroyOnLoad(this);
        }
        GunshipGameLogShow.Instance.GameShowUpdate();
    }
}
