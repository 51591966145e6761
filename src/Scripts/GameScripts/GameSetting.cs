/*
 * Static tuning values; maxShiftDir 6 lets cars drift 2 units past the outer lanes at ±4.
 */
using UnityEngine;

public class GameSetting
{

	public static int maxShiftDir = 6;		//车辆在左右边移动的最大距离

	public static float car_maxMoveSpeed = 80;	//车辆最大移动速度

	public static float car_maxAccel = 40;		//车辆最大加速度

	public static float car_maxShiftSpeed = 50;	//车辆最大变道速度

	public static float car_maxN2O = 300;		//车辆最大NO2储藏值

	public static bool aiShiftOff = true; //Ai车辆是否禁止变道

}
