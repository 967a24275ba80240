/*
 * Stores one process-wide quality tier in the static layer, ranging from -1 up to 3, and chooses
 * it once in init. The first deciding factor is screen width; wider screens are graded by system
 * and graphics memory. Every check method except checkUpgradeStarHaveShader compares layer with a
 * fixed literal threshold, so other code can branch on the tier without reading it directly.
 * Before init runs, layer is -1, so every check answers as it would for the lowest tier.
 */
using UnityEngine;

public class SO_MobileLayer : MonoBehaviour
{
	/// <summary>
	/// These constants name the values init assigns to layer, but the check methods compare against
	/// literal numbers rather than these names.
	/// </summary>
	public const int BEST_MOBILE = 3;

	public const int COMMON_MOBILE = 1;

	public const int GOOD_MOBILE = 2;

	public const int NO_USE_MOBILE = -1;

	public const int SMALL_MOBILE = 0;

	/// <summary>
	/// init sets this before choosing the tier, so only the first call decides it and later calls
	/// keep the existing value.
	/// </summary>
	public static bool isInit;

	public static int layer = -1;

	/// <summary>
	/// A test of layer &lt; 2 is true for tiers -1, 0 and 1 and false for tiers 2 and 3.
	/// </summary>
	public static bool checkAIAttackNotRotate()
	{
		return SO_MobileLayer.layer < 2;
	}

	public static bool checkAIBulletNotHaveDoublePanel()
	{
		return SO_MobileLayer.layer < 2;
	}

	public static bool checkAIChangeBigger()
	{
		return SO_MobileLayer.layer < 1;
	}

	public static bool checkAIDataFix()
	{
		return SO_MobileLayer.layer < 1;
	}

	/// <summary>
	/// This test of layer &gt;= 1 is the exact complement of layer &lt; 1, so for any tier exactly
	/// one of this and checkAIChangeBigger is true.
	/// </summary>
	public static bool checkAIEveryFrameUpdate()
	{
		return SO_MobileLayer.layer >= 1;
	}

	public static bool checkAIRotateSpeedUp()
	{
		return SO_MobileLayer.layer < 2;
	}

	public static bool checkAISmokeNotHave()
	{
		return SO_MobileLayer.layer < 3;
	}

	public static bool checkAudioNotHave()
	{
		return SO_MobileLayer.layer < 1;
	}

	/// <summary>
	/// For an integer, layer &lt;= 0 selects the same tiers as layer &lt; 1, namely -1 and 0.
	/// </summary>
	public static bool checkAudioReduce()
	{
		return SO_MobileLayer.layer <= 0;
	}

	public static bool checkBigMissileSmokeParticle()
	{
		return SO_MobileLayer.layer < 3;
	}

	public static bool checkBigMissileTrailNotHaveRender()
	{
		return SO_MobileLayer.layer < 1;
	}

	public static bool checkBigMissileTrailNotHaveSmoke()
	{
		return SO_MobileLayer.layer < 3;
	}

	public static bool checkBuildingShadowDelete()
	{
		return SO_MobileLayer.layer < 2;
	}

	public static bool checkBulletCastEveryFrame()
	{
		return SO_MobileLayer.layer > 1;
	}

	public static bool checkCanDeletePerson()
	{
		// Both conditions must hold: the other function must allow the deletion, and the tier must
		// be -1 or 0.
		return All_Powerful_Func.checkPersonCanDelete() && SO_MobileLayer.layer < 1;
	}

	public static bool checkColliderNotAllRight()
	{
		return SO_MobileLayer.layer <= 0;
	}

	public static bool checkGuangzhuHaveGood()
	{
		return SO_MobileLayer.layer > 0;
	}

	public static bool checkHaveFog()
	{
		return SO_MobileLayer.layer >= 1;
	}

	public static bool checkHaveSpeedLine()
	{
		return SO_MobileLayer.layer > 1;
	}

	/// <summary>
	/// layer &lt; 0 can only match tier -1, the same case that checkIsNoUseMobile tests with == -1.
	/// </summary>
	public static bool checkHealthIsGui()
	{
		return SO_MobileLayer.layer < 0;
	}

	public static bool checkIsNoUseMobile()
	{
		return SO_MobileLayer.layer == -1;
	}

	public static bool checkLabelChangeBiggest()
	{
		return SO_MobileLayer.layer == -1;
	}

	/// <summary>
	/// This is true only at tier 0; tier -1 is handled separately by checkLabelChangeBiggest.
	/// </summary>
	public static bool checkLableChangeBig()
	{
		return SO_MobileLayer.layer == 0;
	}

	public static bool checkLanghuaHaveBest()
	{
		return SO_MobileLayer.layer >= 1;
	}

	public static bool checkMissileSmokeParticle()
	{
		return SO_MobileLayer.layer < 2;
	}

	public static bool checkMobileLimitScale()
	{
		return SO_MobileLayer.layer < 0;
	}

	public static bool checkNotHaveShadow()
	{
		return SO_MobileLayer.layer < 2;
	}

	public static bool checkObjDelete()
	{
		return SO_MobileLayer.layer < 0;
	}

	public static bool checkParticleChangeBigger()
	{
		return SO_MobileLayer.layer < 1;
	}

	public static bool checkParticleNotHaveSmoke()
	{
		return SO_MobileLayer.layer < 2;
	}

	public static bool checkParticleNotHaveSplash()
	{
		return SO_MobileLayer.layer < 3;
	}

	public static bool checkPlaneShaderBest()
	{
		return SO_MobileLayer.layer > 1;
	}

	public static bool checkPlaneSlow()
	{
		return SO_MobileLayer.layer <= 1;
	}

	/// <summary>
	/// This is true only at tier 3, the highest value init assigns.
	/// </summary>
	public static bool checkPlayGameHaveBackgroundAudio()
	{
		return SO_MobileLayer.layer > 2;
	}

	public static bool checkSelfBulletClipParticle()
	{
		return SO_MobileLayer.layer < 2;
	}

	public static bool checkSelfBulletNotHave()
	{
		return SO_MobileLayer.layer < 3;
	}

	public static bool checkSelfShotNotHaveShine()
	{
		return SO_MobileLayer.layer < 2;
	}

	public static bool checkSelfWeaponPanelShineNotUpdate()
	{
		return SO_MobileLayer.layer < 3;
	}

	public static bool checkShineBackPanelHave()
	{
		return SO_MobileLayer.layer >= 2;
	}

	public static bool checkShipDeleteDropWater()
	{
		return SO_MobileLayer.layer < 3;
	}

	public static bool checkShipHailangDelete()
	{
		return SO_MobileLayer.layer < 3;
	}

	public static bool checkShipShadowDelete()
	{
		return SO_MobileLayer.layer < 1;
	}

	public static bool checkStageAddExtraFire()
	{
		return SO_MobileLayer.layer < 3;
	}

	public static bool checkStageDeleteAll()
	{
		return SO_MobileLayer.layer < 2;
	}

	public static bool checkStageExplosionNotHaveSmoke()
	{
		return SO_MobileLayer.layer < 2;
	}

	public static bool checkStageNotHaveAni()
	{
		return SO_MobileLayer.layer < 2;
	}

	public static bool checkStageTreeDeleteAll()
	{
		return SO_MobileLayer.layer < 3;
	}

	public static bool checkTargetPlaceLightActive()
	{
		return SO_MobileLayer.layer < 3;
	}

	public static bool checkUIHaveAni()
	{
		return SO_MobileLayer.layer >= 2;
	}

	public static bool checkUIHaveParticle()
	{
		return SO_MobileLayer.layer > 2;
	}

	public static bool checkUIHaveTree()
	{
		return SO_MobileLayer.layer >= 2;
	}

	/// <summary>
	/// This ignores layer and returns false at every tier.
	/// </summary>
	public static bool checkUpgradeStarHaveShader()
	{
		return false;
	}

	public static bool checkUseEasyWaterShade()
	{
		return SO_MobileLayer.layer < 2;
	}

	public static bool checkUseSamllTerrain()
	{
		return SO_MobileLayer.layer < 0;
	}

	public static bool checkWeaponShinePanelDelete()
	{
		return SO_MobileLayer.layer < 1;
	}

	public static bool checkWeaponShotPosMove()
	{
		return SO_MobileLayer.layer < 1;
	}

	/// <summary>
	/// Width is tested first, so a 320-wide screen gets -1 and a 480-wide screen gets 0 whatever
	/// its memory. For wider screens, memory decides: 300 MB system memory gives 1; 2048 MB with
	/// 512 MB graphics gives 3; 600 MB with 100 MB graphics matches neither bound and gives 2.
	/// </summary>
	public static void init()
	{
		if (!SO_MobileLayer.isInit)
		{
			SO_MobileLayer.isInit = true;
			if (UnityEngine.Screen.width <= 350)
			{
				SO_MobileLayer.layer = -1;
			}
			else if (UnityEngine.Screen.width <= 500)
			{
				SO_MobileLayer.layer = 0;
			}
			else if (UnityEngine.SystemInfo.systemMemorySize <= 350 || UnityEngine.SystemInfo.graphicsMemorySize <= 64)
			{
				SO_MobileLayer.layer = 1;
			}
			else if (UnityEngine.SystemInfo.systemMemorySize >= 850 && UnityEngine.SystemInfo.graphicsMemorySize >= 110)
			{
				SO_MobileLayer.layer = 3;
			}
			else
			{
				SO_MobileLayer.layer = 2;
			}
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
	}
}
