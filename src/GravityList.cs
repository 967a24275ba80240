/*
 * Smooths the x and y tilt readings separately, each with a moving average over that axis's last
 * LIST_COUNT samples.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 重力感应平滑: 保留最近 LIST_COUNT 个采样, 返回平均值. SO_Operate.reset 压入 6 个中间值清空旧数据.
/// </summary>
[Serializable]
public class GravityList
{
	public const int LIST_COUNT = 6;

	public List<float> xList = new List<float>();
	public List<float> yList = new List<float>();

	public float addXList(float x)
	{
		return addList(xList, x);
	}

	public float addYList(float y)
	{
		return addList(yList, y);
	}

	//压入一个采样, 超出窗口的最旧采样被移除, 返回窗口平均值
	private float addList(List<float> list, float value)
	{
		list.Add(value);
		while (list.Count > LIST_COUNT)
		{
			list.RemoveAt(0);
		}
		float sum = 0;
		for (int i = 0; i < list.Count; i++)
		{
			sum += list[i];
		}
		// The list holds at least the new sample, so the count is never zero; samples 1 and 3 give
		// 2.
		return sum / list.Count;
	}
}
