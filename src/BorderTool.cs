/*
 * On start, keeps the player running while unfocused and picks one builder: if any direct child's
 * name contains "complex", boundsToolComplex is initialized, otherwise boundsToolSimple, and only
 * that one gets boundsInit from here.
 */
using UnityEngine;
using System;

/// <summary>
/// 用于存储动态生成的碰撞体，已支持复杂边界多个复杂边界物体
/// </summary>
public class BorderTool : MonoBehaviour {
    //复杂存储脚本
    public BorderToolDifficult boundsToolComplex;
    //简单存储脚本
    public BorderToolEasy boundsToolSimple;

    void Start() {
        Application.runInBackground = true;
        //初始化Parent下碰撞体信息
        bool isComplex = false;
        for(int i = 0; i < transform.childCount; i++) {
            if(transform.GetChild(i).name.Contains("complex")) {
                isComplex = true;
            }
        }
        if(isComplex) {
            boundsToolComplex.boundsInit();
        } else {
            boundsToolSimple.boundsInit();
        }
        GunshipGameLogShow.Instance.FuncShowLogic();
    }
}
