/*
 * Classifies integer unit type codes into categories. init fills static lookup arrays with fixed
 * ranges: people 0 to 2, tanks 10 to 15, planes 20 to 22, ships 30 to 33, buildings 40 to 49. It
 * must run before any check, because until then every array holds zeros and type 0 matches every
 * category. Each checkIs method scans its own array in a linear pass, and the capability checks
 * combine those results.
 */
using UnityEngine;

public class AI_Style : MonoBehaviour
{
	public static int[] BUILDING_ARRAY = new int[ 10];//建筑
	public static int[] PERSON_ARRAY = new int[3];//人
	public static int[] PLANE_ARRAY = new int[3];//飞机
	public static int[] SHIP_ARRAY = new int[4];//船
	public static int[] TANK_ARRAY = new int[6];//炮台
	
	/// <summary>
	/// Every type except people shows health, including codes that fall outside all the ranges.
	/// </summary>
	public static bool checkCanShowHealth(int type)
	{
		if (checkIsPerson(type)) 
		{
			return false;
		}
		return true;
	}
	public static bool checkCanMoveAway(int type){//此种种类是否可推动
		return checkIsTank(type) && checkTankCanMove(type);
	}
	public static bool checkIsShowedInRadar(int type)
	{
		if (checkIsPerson(type)) 
		{
			return false;//不出现在雷达上
		}
		return true;//出现在雷达上
	}
	public static bool checkIsConstruction(int type){//此种类是否是建筑物
		for (int i = 0; i < AI_Style.BUILDING_ARRAY.Length; i++) {
			if (type == AI_Style.BUILDING_ARRAY[i]) {
				return true;
			}
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
		return false;
	}
	public static bool checkIsPerson(int type){//此种类是否是人物
		for (int i = 0; i < AI_Style.PERSON_ARRAY.Length; i++) {
			if (type == AI_Style.PERSON_ARRAY[i]) {
				return true;
			}
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
		return false;
	}
	public static bool checkIsPlane(int type){//此种类是否是飞机
		for (int i = 0; i < AI_Style.PLANE_ARRAY.Length; i++) {
			if (type == AI_Style.PLANE_ARRAY[i]) {
				return true;
			}
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
		return false;
	}
	public static bool checkIsShip(int type){//此种类是否是船
		for (int i = 0; i < AI_Style.SHIP_ARRAY.Length; i++) {
			if (type == AI_Style.SHIP_ARRAY[i]) {
				return true;
			}
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
		return false;
	}
	public static bool checkIsTank(int type){//此种类是否是坦克
		for (int i = 0; i < AI_Style.TANK_ARRAY.Length; i++) {
			if (type == AI_Style.TANK_ARRAY[i]) {
				return true;
			}
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
		return false;
	}
	public static bool checkTankCanMove(int type){//此坦克是否可以移动
		// This compares only the offset from 10, so tank codes 10 to 13 can move and 14 and 15
		// cannot. Any code below 14 passes here, which is why checkCanMoveAway also requires
		// checkIsTank.
		return (type-10)<4;
	}
	public static void init(){
		for(int i = 0; i < AI_Style.PERSON_ARRAY.Length; i++){
			AI_Style.PERSON_ARRAY[i] = 0+i;
		}
		for(int i = 0; i < AI_Style.TANK_ARRAY.Length; i++){
			AI_Style.TANK_ARRAY[i] = 10+i;
		}
		for(int i = 0; i < AI_Style.PLANE_ARRAY.Length; i++){
			AI_Style.PLANE_ARRAY[i] = 20+i;
		}
		for(int i = 0; i < AI_Style.SHIP_ARRAY.Length; i++){
			AI_Style.SHIP_ARRAY[i] = 30+i;
		}
		for(int i = 0; i < AI_Style.BUILDING_ARRAY.Length; i++){
			AI_Style.BUILDING_ARRAY[i] = 40+i;
		}
		GunshipGameLogShow.Instance.GameShowUpdate();
	}
}
