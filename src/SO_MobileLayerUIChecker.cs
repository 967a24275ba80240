/*
 * At Start, removes its own GameObject when SO_MobileLayer's tier is below 2. This includes tier
 * -1, the value before init runs.
 */
using UnityEngine;

public class SO_MobileLayerUIChecker : MonoBehaviour
{
	private void Start()
	{
		if (!SO_MobileLayer.checkUIHaveAni())
		{
			NGUITools.SetActive(base.gameObject, false);
			Object.DestroyImmediate(base.gameObject);
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
	}
}
