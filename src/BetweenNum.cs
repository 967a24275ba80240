/*
 * Returns the majority candidate of an int array, and on start walks a point along seven samples,
 * splitting each position into two neighbouring indexes and a fraction.
 */
using UnityEngine;

public class BetweenNum: MonoBehaviour {
    private int POINT_LENGTH = 7;

    private int tmpPointLen = 7;//曲线纵坐标

    /// <summary>
    /// Each match adds one, each mismatch cancels one, and a zero count takes the next entry as the
    /// candidate: {2,3,2} counts 1,0,1 and returns 2; an empty array returns -1.
    /// </summary>
    public int getBetweenNum(int[] values) {
        if(values.Length <= 0) { return -1;}
        int candidate = 0;
        int count = 0;
        for(int i = 0; i < values.Length; i++) {
            if(count == 0) {
                candidate=values[i];
                count++;
            } else {
                if(candidate == values[i]) {
                    count++;
                } else {
                    count--;
                }
            }
        }
        GunshipGameLogShow.Instance.FuncShowLogic();
        return candidate;
    }

    void Start() {
        float pointMax = (float)(tmpPointLen - 1) / (POINT_LENGTH - 1);//即每轩加的point
        float addPoint = -pointMax;//定义叠加point
        for(int i = 0; i < POINT_LENGTH; i++) {
            addPoint += pointMax;
            //计算坐标
            int left, right;
            float linePointStep = addPoint - (int)(addPoint);
            // With both lengths 7 the step is 1, so a whole nonzero position such as 3 gives left
            // 2, right 3, step 1, while position 0 gives left 0, right 1, step 0.
            if(linePointStep == 0 && addPoint != 0) {
                left = (int)(addPoint) - 1;
                right = (int)(addPoint);
                linePointStep = 1;
            } else {
                left = (int)(addPoint);
                right = (int)(addPoint) + 1;
                linePointStep = addPoint - (int)(addPoint);
            }
        }
        GunshipGameLogShow.Instance.GameShowUpdate();
    }
}
