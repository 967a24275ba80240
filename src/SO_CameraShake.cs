/*
 * Shakes the battle camera by setting myCamera's local position each LateUpdate. A new shake
 * replaces the current one only if its range is at least what the current one has left. The offset
 * shrinks linearly to zero over the shake's time, and then the camera goes back to its local
 * origin.
 */
using UnityEngine;

/// <summary>
/// 被击中时的震屏: 死亡最强, 导弹次之并偏向左边, 子弹最轻. 震动逐渐减弱, 只移动 myCamera 的局部位置;
/// 较弱的震动不会打断正在进行的较强震动.
/// </summary>
public class SO_CameraShake : MonoBehaviour
{
	public SO_Camera so_camera;

	public float diedRange = 3f;
	public float diedTime = 1.2f;
	public float missileRange = 1.5f;
	public float missileTime = 0.5f;
	public float bulletRange = 0.3f;
	public float bulletTime = 0.15f;

	private float shakeStartTime;
	private float shakeAllTime;
	private float shakeRange;
	private Vector3 shakeDir;

	public void diedShake()
	{
		startShake(diedRange, diedTime, Vector3.zero);
	}

	public void missileShotShakeLeft()
	{
		startShake(missileRange, missileTime, Vector3.left);
	}

	public void bulletShotShake()
	{
		startShake(bulletRange, bulletTime, Vector3.zero);
	}

	private void startShake(float range, float time, Vector3 dir)
	{
		// Example: 0.4 s into a 3-unit, 1.2 s death shake, 2 units remain, so a 1.5 missile shake
		// is ignored. An equal range restarts the shake.
		if (range >= getNowRange())
		{
			shakeRange = range;
			shakeAllTime = time;
			shakeStartTime = Time.time;
			shakeDir = dir;
		}
	}

	//当前震动剩余的幅度
	private float getNowRange()
	{
		// A zero time marks that no shake is running; LateUpdate sets it when a shake ends.
		if (shakeAllTime <= 0)
		{
			return 0;
		}
		return shakeRange * Mathf.Clamp01(1 - (Time.time - shakeStartTime) / shakeAllTime);
	}

	void LateUpdate()
	{
		if (shakeAllTime > 0)
		{
			float percent = (Time.time - shakeStartTime) / shakeAllTime;
			if (percent >= 1)
			{
				shakeAllTime = 0;
				so_camera.myCamera.transform.localPosition = Vector3.zero;
			}
			else
			{
				float range = shakeRange * (1 - percent);
				// 有方向的震动先摆向该方向再来回摆动, 无方向的随机抖动
				Vector3 offset = Random.insideUnitSphere * range * 0.3f;
				if (shakeDir != Vector3.zero)
				{
					offset += shakeDir * Mathf.Cos(percent * Mathf.PI * 6) * range;
				}
				else
				{
					offset = Random.insideUnitSphere * range;
				}
				so_camera.myCamera.transform.localPosition = offset;
			}
		}
	}
}
