using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reads the item table Table/ItemProperty: prizes, pickups and the weapon pieces.
/// </summary>
public class OneItemCvsReader : MonoBehaviour
{
	public const string ITEM_CVS_READER_PATH = "Table/ItemProperty";
	public static OneItemCvsReader instance;

	private const int ITEM_INDEX = 0;
	private const int ITEM_ARRAY_INDEX = 1;//pieceTypeCount下标
	private const int ITEM_TYPE = 2;
	private const int ITEM_NAME = 3;
	private const int ITEM_DES = 4;
	private const int ITEM_ICON = 5;
	private const int ITEM_ICON_LIGHT = 6;
	private const int ITEM_COLOR = 7;
	private const int ITEM_PARA_ONE = 8;
	private const int ITEM_PARA_ARRAY = 9;//6 how-to-get codes
	public const int PARA_ARRAY_COUNT = 6;

	public List<ItemProperty> itemList = new List<ItemProperty>();

	private void Awake()
	{
		if (instance == null)
			instance = this;
	}

	/// <summary>
	/// Reads the table again on every call, so the list always holds it once.
	/// </summary>
	public void init()
	{
		List<List<string>> rows = new List<List<string>>();
		All_Powerful_Func.readCvs(rows, ITEM_CVS_READER_PATH);
		itemList.Clear();
		for (int i = 0; i < rows.Count; i++)
		{
			ItemProperty item = new ItemProperty();
			item.itemIndex = All_Powerful_Func.parseStrToInt(rows[i][ITEM_INDEX]);
			item.arrayIndex = All_Powerful_Func.parseStrToInt(rows[i][ITEM_ARRAY_INDEX]);
			item.myItemType = (ItemType)Enum.Parse(typeof(ItemType), rows[i][ITEM_TYPE]);
			item.itemName = rows[i][ITEM_NAME];
			item.itemDestribe = rows[i][ITEM_DES];
			item.iconStr = rows[i][ITEM_ICON];
			item.iconLightStr = rows[i][ITEM_ICON_LIGHT];
			item.itemColor = (COLOR)Enum.Parse(typeof(COLOR), rows[i][ITEM_COLOR]);
			item.paraOne = All_Powerful_Func.parseStrToInt(rows[i][ITEM_PARA_ONE]);
			for (int j = 0; j < PARA_ARRAY_COUNT; j++)
			{
				item.paraArray[j] = All_Powerful_Func.parseStrToInt(rows[i][ITEM_PARA_ARRAY + j]);
			}
			itemList.Add(item);
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	/// <summary>
	/// The item with that id; an unknown id gives the first item.
	/// </summary>
	public ItemProperty getItemProperty(int itemIndex)
	{
		for (int i = 0; i < itemList.Count; i++)
		{
			if (itemList[i].itemIndex == itemIndex)
			{
				return itemList[i];
			}
		}
		return itemList[0];
	}

	public enum ItemType
	{
		COIN,
		DIAMOND,
		ENEMY,
		RESUME_HEALTH,
		RESUME_WEAPON,
		OIL_BOX,
		MESSAGE,
		PIECE,
	}

	//发光颜色
	public enum COLOR
	{
		WHITE,
		blue,
		green,
		purple,
	}

	[Serializable]
	public class ItemProperty
	{
		public int itemIndex;//物品id, also its sprite number
		public int arrayIndex;//pieceTypeCount下标, -1 for items that are not pieces
		public ItemType myItemType;
		public string itemName;
		public string itemDestribe;
		public string iconStr;
		public string iconLightStr;
		public COLOR itemColor;
		public int paraOne;//coins a coin pickup is worth
		// How to get it: 0 none, 1-100 that level, 101 up a boss ((c-101)/8 type, (c-101)%8
		// difficulty), -1 sign-in, -2 achievement, -3 daily task, -4 slot machine.
		public int[] paraArray = new int[PARA_ARRAY_COUNT];
	}
}
