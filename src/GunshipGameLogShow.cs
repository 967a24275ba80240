/*
 * Instance creates one object on first access and returns that object afterwards. FuncShowLogic
 * and GameShowUpdate have empty bodies, so the many calls to them do nothing.
 */
using UnityEngine;

public class GunshipGameLogShow
{
    private static GunshipGameLogShow _instance;
    public static GunshipGameLogShow Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GunshipGameLogShow();
            }
            return _instance;
        }
    }

    public void FuncShowLogic()
    {
    }
    public void GameShowUpdate()
    {
    }
}
