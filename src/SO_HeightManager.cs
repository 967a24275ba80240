using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 地图高度表. Each height part of the map (a child of the map's _height prefab, placed at the
/// centre its height file was sampled around) comes with its text: width|length|scale| and then
/// (width/scale) rows of (length/scale) cells, row by row along z, each cell along x. Cell [0,0]
/// is the absolute ground height and every other cell its offset from [0,0]; -256 is no ground.
/// </summary>
public class SO_HeightManager
{
	/// <summary>
	/// Answer of getHeightPosition where no part of the map has ground under the point.
	/// </summary>
	public static float notInReach = -256f;

	public class HeightPart
	{
		public float startX, startZ, scale;
		public int rowCount, colCount;
		public float[,] height;
	}

	List<HeightPart> partList = new List<HeightPart>();
	HeightPart[] partArray = new HeightPart[0];

	//读取一块高度数据
	public void init(SO_Controler controler, GameObject heightChild, string[] heightData)
	{
		HeightPart part = new HeightPart();
		float width = All_Powerful_Func.parseStrToFloat(heightData[0]);
		float length = All_Powerful_Func.parseStrToFloat(heightData[1]);
		part.scale = All_Powerful_Func.parseStrToFloat(heightData[2]);
		part.rowCount = (int)(width / part.scale);
		part.colCount = (int)(length / part.scale);
		// The sampling tool put cell [row, col] at x = centre.x - length/2 + scale*col and
		// z = centre.z - width/2 + scale*row.
		Vector3 center = heightChild.transform.position;
		part.startX = center.x - length / 2;
		part.startZ = center.z - width / 2;
		part.height = new float[part.rowCount, part.colCount];
		float baseHeight = 0;
		for (int row = 0; row < part.rowCount; row++)
		{
			for (int col = 0; col < part.colCount; col++)
			{
				int dataIndex = 3 + row * part.colCount + col;
				float value = dataIndex < heightData.Length ? All_Powerful_Func.parseStrToFloat(heightData[dataIndex]) : notInReach;
				if (row == 0 && col == 0)
				{
					baseHeight = value;
					part.height[row, col] = value;
				}
				else
				{
					part.height[row, col] = value == -256 ? notInReach : baseHeight + value;
				}
			}
		}
		partList.Add(part);
	}

	//所有高度块读取完后转为数组, 查询时使用
	public void toHeightArray()
	{
		partArray = partList.ToArray();
	}

	//点下方地面的高度, 不在任何高度块内时为 notInReach
	public float getHeightPosition(Vector3 position)
	{
		for (int i = 0; i < partArray.Length; i++)
		{
			HeightPart part = partArray[i];
			int col = Mathf.RoundToInt((position.x - part.startX) / part.scale);
			int row = Mathf.RoundToInt((position.z - part.startZ) / part.scale);
			if (col < 0 || row < 0 || col >= part.colCount || row >= part.rowCount) continue;
			if (part.height[row, col] != notInReach)
			{
				return part.height[row, col];
			}
		}
		return notInReach;
	}
}
