/*
 * Builds a boolean grid of cells around a center object and marks which cells lie inside one or
 * more convex shapes, each given as plane children plus a reference point. boundsInit sorts the
 * children and allocates boundsFlag. Update then loads one shape at a time into outBoundsList and
 * compareCenter, and each frame lets setBounds test one (layer, row) column along width. Cells are
 * only ever set true, so the grid ends as the union of all shapes. Once every shape is done,
 * setMiddleBounds clears boxes around the hollow objects and fileRepository writes the run-length
 * data and grid settings.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;

/// <summary>
/// 用于存储动态生成的碰撞体，已支持复杂边界多个复杂边界物体
/// </summary>
public class BorderToolDifficult : MonoBehaviour {
    //初始父节点
    public GameObject mapParent;
    //初始立方体坐标中心点
    public GameObject center;
    //求碰撞立方体与边界物体关系的中点
    public GameObject compareCenter;
    //解决运行过慢
    public List<GameObject> complexList = new List<GameObject>();
    //初始立方体原点坐标
    public GameObject start; //起点
    //高度
    public int height = 60;
    //长
    public int length = 600;
    //宽
    public int width = 600;
    /// <summary>
    /// Edge length of one cell in world units; each axis gets dimension/scale+1 cells, so the
    /// defaults 60, 600, 600 and 10 give a 7×61×61 boundsFlag, indexed [layer along y, row along x,
    /// cell along z].
    /// </summary>
    public int scale = 10;
    //初始立方体边界信息
    public bool[,,] boundsFlag;
    //生成立方体
    public GameObject trueObj;
    public GameObject falseObj;

    /// <summary>
    /// Which entry of complexList Update is sampling; reaching complexList.Count ends the sampling
    /// phase.
    /// </summary>
    int complexIndex = 0;//复杂边界索引

    /// <summary>
    /// Plane children of the shape now being sampled; Update clears and refills it for each shape.
    /// </summary>
    public List<GameObject> outBoundsList = new List<GameObject>();
    /// <summary>
    /// Hollow objects collected by boundsInit; setMiddleBounds turns the boxes around them back to
    /// false.
    /// </summary>
    public List<GameObject> inBoundsList = new List<GameObject>();
    int displayCubeIndex = 0;//展示第几块

    /// <summary>
    /// False means the next Update must load the planes of complexList[complexIndex]; it starts
    /// false, so the first frame loads shape 0.
    /// </summary>
    bool getBoundsFlag;
    /// <summary>
    /// Set once hollow clearing and file writing have run, so they never repeat on later frames.
    /// </summary>
    bool isOver;//是否结束

    /// <summary>
    /// 获取块内部边界信息
    /// </summary>
    bool isSetBoundsStart;
    /// <summary>
    /// Columns of the current shape already sampled; a count c maps to layer c / (length/scale+1)
    /// and row c % (length/scale+1).
    /// </summary>
    private int setBoundsCount;

    /// <summary>
    /// 获取所有中空物体名
    /// </summary>
    public void boundsInit() {
        // Names are tested in order, and "in" is case-sensitive and tested first, so a child such
        // as "start_point" lands in inBoundsList rather than start; when several children match
        // center or start, the last one wins. Update indexes complexList on its first frame, so
        // this must have run and found at least one complex child before then.
        for(int i = 0; i < transform.childCount; i++) {
            if(transform.GetChild(i).name.Contains("in")) {
                inBoundsList.Add(transform.GetChild(i).gameObject);
            } else if(transform.GetChild(i).name.ToLower().Contains("center")) {
                center = transform.GetChild(i).gameObject;
            } else if(transform.GetChild(i).name.ToLower().Contains("start")) {
                start = transform.GetChild(i).gameObject;
            } else if(transform.GetChild(i).name.ToLower().Contains("complex")) {
                complexList.Add(transform.GetChild(i).gameObject);
            }
        }
        // One extra cell per axis so both ends of each span are sampled; with the defaults this is
        // [7, 61, 61].
        boundsFlag = new bool[height / scale + 1, length / scale + 1, width / scale + 1];
        isSetBoundsStart = true;
        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    /// <summary>
    /// True for 0 ≤ index &lt; length; the parameter hides the length field, so callers pass the
    /// cell count of the axis.
    /// </summary>
    public bool checkIndexRight(int index, int length) {
        return index >= 0 && index < length;
    }

    /// <summary>
    /// Places one trueObj copy for each of the six faces of a true cell whose neighbour is false or
    /// lies past the grid edge, so a lone true cell gets six copies at one position and a fully
    /// enclosed one gets none.
    /// </summary>
    public void packBounds() {
        // Resizing the template first makes every copy fill exactly one cell.
        trueObj.transform.localScale = new Vector3(scale, scale, scale);
        for(int i = 0; i <= height / scale; i++) {
            for(int j = 0; j <= length / scale; j++) {
                for(int k = 0; k <= width / scale; k++) {
                    //判断上下索引
                    if(checkIndexRight(i + 1, height / scale + 1)) {
                        if(boundsFlag[i, j, k] && !boundsFlag[i + 1, j, k]) {
                            GameObject trueObj_ = Instantiate(trueObj) as GameObject;
                            trueObj_.transform.position = getThisIndexRightPosition(i, j, k);
                        }
                    } else {
                        if(boundsFlag[i, j, k]) {
                            GameObject trueObj_ = Instantiate(trueObj) as GameObject;
                            trueObj_.transform.position = getThisIndexRightPosition(i, j, k);
                        }
                    }
                    if(checkIndexRight(i - 1, height / scale + 1)) {
                        if(boundsFlag[i, j, k] && !boundsFlag[i - 1, j, k]) {
                            GameObject trueObj_ = Instantiate(trueObj) as GameObject;
                            trueObj_.transform.position = getThisIndexRightPosition(i, j, k);
                        }
                    } else {
                        if(boundsFlag[i, j, k]) {
                            GameObject trueObj_ = Instantiate(trueObj) as GameObject;
                            trueObj_.transform.position = getThisIndexRightPosition(i, j, k);
                        }
                    }
                    //判断行列索引
                    if(checkIndexRight(j + 1, length / scale + 1)) {
                        if(boundsFlag[i, j, k] && !boundsFlag[i, j + 1, k]) {
                            GameObject trueObj_ = Instantiate(trueObj) as GameObject;
                            trueObj_.transform.position = getThisIndexRightPosition(i, j, k);
                        }
                    } else {
                        if(boundsFlag[i, j, k]) {
                            GameObject trueObj_ = Instantiate(trueObj) as GameObject;
                            trueObj_.transform.position = getThisIndexRightPosition(i, j, k);
                        }
                    }
                    if(checkIndexRight(j - 1, length / scale + 1)) {
                        if(boundsFlag[i, j, k] && !boundsFlag[i, j - 1, k]) {
                            GameObject trueObj_ = Instantiate(trueObj) as GameObject;
                            trueObj_.transform.position = getThisIndexRightPosition(i, j, k);
                        }
                    } else {
                        if(boundsFlag[i, j, k]) {
                            GameObject trueObj_ = Instantiate(trueObj) as GameObject;
                            trueObj_.transform.position = getThisIndexRightPosition(i, j, k);
                        }
                    }
                    //判断左右索引
                    if(checkIndexRight(k + 1, width / scale + 1)) {
                        if(boundsFlag[i, j, k] && !boundsFlag[i, j, k + 1]) {
                            GameObject trueObj_ = Instantiate(trueObj) as GameObject;
                            trueObj_.transform.position = getThisIndexRightPosition(i, j, k);
                        }
                    } else {
                        if(boundsFlag[i, j, k]) {
                            GameObject trueObj_ = Instantiate(trueObj) as GameObject;
                            trueObj_.transform.position = getThisIndexRightPosition(i, j, k);
                        }
                    }
                    if(checkIndexRight(k - 1, width / scale + 1)) {
                        if(boundsFlag[i, j, k] && !boundsFlag[i, j, k - 1]) {
                            GameObject trueObj_ = Instantiate(trueObj) as GameObject;
                            trueObj_.transform.position = getThisIndexRightPosition(i, j, k);
                        }
                    } else {
                        if(boundsFlag[i, j, k]) {
                            GameObject trueObj_ = Instantiate(trueObj) as GameObject;
                            trueObj_.transform.position = getThisIndexRightPosition(i, j, k);
                        }
                    }
                }
            }
        }
        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    /// <summary>
    /// 展示三维边界数组
    /// </summary>
    public void showBounds(int index) {
        // Draws only layer index: every true cell there becomes a named copy under a new
        // trueParent object, e.g. layer 3, row 10, cell 5 is named "3_10_5true"; index must lie in
        // 0..height/scale.
        GameObject trueParent = new GameObject("trueParent");
        trueObj.transform.localScale = new Vector3(scale, scale, scale);
        for(int i = index; i <= index; i++) {
            for(int j = 0; j <= length / scale; j++) {
                for(int k = 0; k <= width / scale; k++) {
                    if(boundsFlag[i, j, k]) {
                        GameObject trueObj_ = Instantiate(trueObj) as GameObject;
                        trueObj_.transform.position = getThisIndexRightPosition(i, j, k);
                        trueObj_.name = i + "_" + j + "_" + k + "true";
                        trueObj_.transform.parent = trueParent.transform;
                    }
                }
            }
        }
        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    /// <summary>
    /// 将结果分别存储
    /// </summary>
    public void fileRepository() {
        // Writes the run-length file, then the config file, then the map step; Update calls this
        // once, after setMiddleBounds has cleared the hollows.
        repositoryBoundsMessage();
        repositoryConfigMessage();
        repositoryMapMessage();
        print("storage over!");
        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    /// <summary>
    /// 根据格点、格子，以及格子规格得到世界坐标位置
    /// </summary>
    /// <returns>The this index position.</returns>
    public Vector3 getThisIndexRightPosition(int i, int j, int k) {
        // Index 0 sits half a dimension below the center on that axis and each step adds scale, so
        // with length 600, scale 10 and center.x 0, j=0 gives x=-300 and j=60 gives x=300. The
        // halves use integer division, so an odd length of 601 still starts at -300.
        float x_ = ((-length / 2) + center.transform.position.x) + (scale * j);
        float y_ = ((-height / 2) + center.transform.position.y) + (scale * i);
        float z_ = ((-width / 2) + center.transform.position.z) + (scale * k);
        return new Vector3(x_, y_, z_);
    }

    public void printSetBoundsProgress() {
        // Prints only when setBoundsCount has just crossed a multiple of the row count, that is
        // when a new layer starts: with 61 rows, count 61 gives 1 against 60/61 = 0 and prints
        // nowCount 1. At count 0 both sides are 0 because -1/61 truncates to 0, so nothing prints.
        if(setBoundsCount / (length / scale + 1)>(setBoundsCount-1)/ (length / scale + 1)) {

            print("allComplexIndex "+complexList.Count+"  complexIndex " + complexIndex + " allCount " + (height / scale + 1) + " nowCount " + (setBoundsCount / (length / scale + 1)));
        }
        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    public void setBounds() {
        // Turns the column counter into layer i and row j, e.g. count 125 with 61 rows gives i=2,
        // j=3; the m and n loops then run exactly once.
        int i = setBoundsCount / (length / scale + 1);
        int j = setBoundsCount % (length / scale + 1);
        for(int m = i; m < i + 1; m++) {
            for(int n = j; n < j + 1; n++) {
                for(int k = 0; k <= width / scale; k++) {
                    float x_ = ((-length / 2) + center.transform.position.x) + (scale * n);
                    float y_ = ((-height / 2) + center.transform.position.y) + (scale * m);
                    float z_ = ((-width / 2) + center.transform.position.z) + (scale * k);
                    Vector3 posOne = new Vector3(x_, y_, z_);
                    bool isInside = true;
                    // Each plane child is a half-space test in its own local frame, with the sign
                    // of local x giving the side. A cell stays inside only if no plane puts it on
                    // the opposite side from compareCenter (product below zero); a cell exactly on
                    // a plane gives zero and counts as inside.
                    for(int z = 0; z < outBoundsList.Count; z++) {
                        Vector3 posTwo = outBoundsList[z].transform.InverseTransformPoint(posOne);
                        if(outBoundsList[z].transform.InverseTransformPoint(compareCenter.transform.position).x * posTwo.x < 0) {
                            isInside = false;
                        }
                    }
                    // Only ever writes true, so cells marked by earlier shapes are kept.
                    if(isInside) {
                        boundsFlag[m, n, k] = true;
                    }
                }
            }
        }
        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    /// <summary>
    /// 设置格子箱内边界true
    /// </summary>
    public void setMiddleBounds() {
        for(int i = 0; i < inBoundsList.Count; i++) {
            Vector3 inPos = inBoundsList[i].transform.position;
            Vector3 inSize = inBoundsList[i].transform.localScale;
            // Reverses getThisIndexRightPosition to find the cell holding the hollow object's
            // position; the int cast truncates toward zero, so positions up to one cell below the
            // grid start still give index 0.
            int inIndex_High = (int)(((inPos.y + height / 2) - center.transform.position.y) / scale);
            int inIndex_Length = (int)(((inPos.x + length / 2) - center.transform.position.x) / scale);
            int inIndex_Width = (int)(((inPos.z + width / 2) - center.transform.position.z) / scale);
            // Half the localScale in cells, plus one: localScale (40, 20, 40) with scale 10 gives
            // 3, 2, 3, and because the loops run inclusively in both directions, the cleared box
            // spans 7×5×7 cells around that cell.
            int inSize_High = (int)((inSize.y / 2) / scale) + 1;
            int inSize_Length = (int)((inSize.x / 2) / scale) + 1;
            int inSize_Width = (int)((inSize.z / 2) / scale) + 1;
            for(int i_ = 0; i_ <= inSize_High; i_++) {//y
                for(int j_ = 0; j_ <= inSize_Length; j_++) {//x
                    for(int k_ = 0; k_ <= inSize_Width; k_++) {//z
                        // Despite the layout, each of the eight ifs stands alone, so every sign
                        // combination of the three offsets is tried; a cell is cleared only when
                        // all three indexes are in range, and where an offset is zero the same
                        // cell is simply set false again.
                        if(checkIndexRight(inIndex_High + i_, height / scale + 1) && checkIndexRight(inIndex_Length + j_, length / scale + 1) && checkIndexRight(inIndex_Width + k_, width / scale + 1)) {
                            boundsFlag[inIndex_High + i_, inIndex_Length + j_, inIndex_Width + k_] = false;
                        } if(checkIndexRight(inIndex_High + i_, height / scale + 1) && checkIndexRight(inIndex_Length + j_, length / scale + 1) && checkIndexRight(inIndex_Width - k_, width / scale + 1)) {
                            boundsFlag[inIndex_High + i_, inIndex_Length + j_, inIndex_Width- k_] = false;
                        } if(checkIndexRight(inIndex_High + i_, height / scale + 1) && checkIndexRight(inIndex_Length - j_, length / scale + 1) && checkIndexRight(inIndex_Width - k_, width / scale + 1)) {
                            boundsFlag[inIndex_High + i_, inIndex_Length - j_, inIndex_Width - k_] = false;
                        } if(checkIndexRight(inIndex_High + i_, height / scale + 1) && checkIndexRight(inIndex_Length - j_, length / scale + 1) && checkIndexRight(inIndex_Width + k_, width / scale + 1)) {
                            boundsFlag[inIndex_High + i_, inIndex_Length - j_, inIndex_Width + k_] = false;
                        } if(checkIndexRight(inIndex_High - i_, height / scale + 1) && checkIndexRight(inIndex_Length - j_, length / scale + 1) && checkIndexRight(inIndex_Width - k_, width / scale + 1)) {
                            boundsFlag[inIndex_High - i_, inIndex_Length - j_, inIndex_Width - k_] = false;
                        } if(checkIndexRight(inIndex_High - i_, height / scale + 1) && checkIndexRight(inIndex_Length - j_, length / scale + 1) && checkIndexRight(inIndex_Width + k_, width / scale + 1)) {
                            boundsFlag[inIndex_High - i_, inIndex_Length - j_, inIndex_Width + k_] = false;
                        } if(checkIndexRight(inIndex_High - i_, height / scale + 1) && checkIndexRight(inIndex_Length + j_, length / scale + 1) && checkIndexRight(inIndex_Width - k_, width / scale + 1)) {
                            boundsFlag[inIndex_High - i_, inIndex_Length + j_, inIndex_Width - k_] = false;
                        } if(checkIndexRight(inIndex_High - i_, height / scale + 1) && checkIndexRight(inIndex_Length + j_, length / scale + 1) && checkIndexRight(inIndex_Width + k_, width / scale + 1)) {
                            boundsFlag[inIndex_High - i_, inIndex_Length + j_, inIndex_Width + k_] = false;
                        }
                    }
                }
            }
        }
        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    /// <summary>
    /// 存储碰撞体边界信息
    /// </summary>
    public void repositoryBoundsMessage() {
        // Run-length encodes the grid in layer, row, cell order: the count grows while values
        // repeat, and on a change the finished count plus the separator is appended and counting
        // restarts at 1. Only lengths are written, starting from the value of boundsFlag[0,0,0],
        // so T,T,F,T becomes 2, 1, 1 joined by the separator. File.CreateText replaces any earlier
        // file for this map index.
        StreamWriter sw = File.CreateText(GlobalDefineData.BOUNDS_STORAGE_PATH + GunshipGameData.mapIndex + ".txt");
        string boundsMessage = string.Empty;
        bool runValue = boundsFlag[0, 0, 0];
        int boundsNum = 0;
        for(int i = 0; i <= height / scale; i++) {
            for(int j = 0; j <= length / scale; j++) {
                for(int k = 0; k <= width / scale; k++) {
                    if(runValue != boundsFlag[i, j, k]) {
                        boundsMessage += boundsNum + GlobalDefineData.VERTICAL_SPERTATE_STR;
                        boundsNum = 1;
                        runValue = boundsFlag[i, j, k];
                    } else {
                        boundsNum++;
                    }
                }
            }
        }
        // The last run is never closed inside the loop, so it is appended here.
        boundsMessage += boundsNum;
        sw.Write(boundsMessage);
        sw.Close();
        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    /// <summary>
    /// 储存每次更新配置消息
    /// </summary>
    public void repositoryConfigMessage() {
        StreamWriter sw = File.CreateText(GlobalDefineData.BOUNDS_STORAGE_PATH + GunshipGameData.mapIndex + "_config.txt");
        // Six fields in fixed order, joined by the separator: start position, center position,
        // height, length, width, scale; the two positions use Vector3's string form.
        string configMessage = start.transform.position + GlobalDefineData.VERTICAL_SPERTATE_STR + center.transform.position + GlobalDefineData.VERTICAL_SPERTATE_STR + height + GlobalDefineData.VERTICAL_SPERTATE_STR + length + GlobalDefineData.VERTICAL_SPERTATE_STR + width + GlobalDefineData.VERTICAL_SPERTATE_STR + scale;
        sw.Write(configMessage);
        sw.Close();
        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    /// <summary>
    /// 储存地图格子信息
    /// </summary>
    public void repositoryMapMessage() {
    }

    /// <summary>
    /// Each frame advances one step: load the next shape if needed, sample one column, and once
    /// every shape is done, clear the hollows and save.
    /// </summary>
    void Update() {
        //读取当前复杂边界的外边界
        if(!getBoundsFlag) {
            outBoundsList.Clear();
            // Every child whose name contains "out" is a plane; every other child overwrites
            // compareCenter, so the last non-plane child becomes the inside reference point.
            for(int i = 0; i < complexList[complexIndex].transform.childCount; i++) {
                if(complexList[complexIndex].transform.GetChild(i).name.Contains("out")) {
                    outBoundsList.Add(complexList[complexIndex].transform.GetChild(i).gameObject);
                } else {
                    compareCenter = complexList[complexIndex].transform.GetChild(i).gameObject;
                }
            }
            getBoundsFlag = true;
            // Restarting the counter makes the new shape begin again at layer 0, row 0.
            isSetBoundsStart = true;
            setBoundsCount = 0;
        }
        //每帧处理一列
        if(isSetBoundsStart) {
            setBounds();
            printSetBoundsProgress();
            setBoundsCount++;
            // A shape is done after (height/scale+1)·(length/scale+1) frames, 427 with the
            // defaults; getBoundsFlag stays true after the last shape, so nothing reloads.
            if(setBoundsCount >= (height / scale + 1) * (length / scale + 1)) {
                isSetBoundsStart = false;
                complexIndex++;
                if(complexIndex < complexList.Count) {
                    getBoundsFlag = false;
                }
            }
        }
        //全部完成后存储
        if(complexIndex >= complexList.Count && !isOver) {
            isOver = true;
            setMiddleBounds();
            fileRepository();
        }
        GunshipGameLogShow.Instance.GameShowUpdate();
    }
}
