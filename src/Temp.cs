/*
 * Supports a gunship game with several MonoBehaviours. A radar clones enemy and friendly blip
 * templates and turns its heading marker against the plane's yaw, and a spinner rotates its object
 * steadily. A ground scanner probes one grid row per frame into a height map stored relative to
 * its corner cell, then writes the map to a text file. A single-instance score holder offers
 * editor hotkeys that end the task, and a rocket weapon fires one volley, or two volleys 0.2 s
 * apart.
 */
using UnityEngine;
using UnityEngine.Serialization;
using System.IO;

public class SO_Radiu : MonoBehaviour
{
    public SO_Controler controler;                                              //管理者
    public GameObject radarPlaneDir;                                            //本机方向
    public GameObject radarBoundDir;                                            //边框方向
    public GameObject radarFriendlyTarget;                                      //友方
    public GameObject radarEnemyTarget;                                         //敌方

    //检测是否在雷达范围内
    public void checkInRadar()
    {

    }

    //得到敌机的雷达信息
    public GameObject getEnemyRadarAim()
    {
        // The template is switched on before cloning so the clone starts active, then switched off
        // again so only clones show; the clone shares the template's parent and position.
        radarEnemyTarget.gameObject.active = true;
        GameObject go = Instantiate(radarEnemyTarget) as GameObject;
        go.transform.parent = radarEnemyTarget.transform.parent;
        go.transform.position = radarEnemyTarget.transform.position;
        radarEnemyTarget.gameObject.active = false;
        GunshipGameLogShow.Instance.FuncShowLogic();
        return go;
    }

    //得到友方的雷达信息
    public GameObject getFriendlyRadarAim()
    {
        radarFriendlyTarget.gameObject.active = true;
        GameObject go = Instantiate(radarFriendlyTarget) as GameObject;
        go.transform.parent = radarFriendlyTarget.transform.parent;
        go.transform.position = radarFriendlyTarget.transform.position;
        radarFriendlyTarget.gameObject.active = false;
        GunshipGameLogShow.Instance.GameShowUpdate();
        return go;
    }

    //设置雷达的旋转
    public void setRoate()
    {
        // Keeps x and y and sets z to the negative of the plane's yaw, so a plane yaw of 90 gives
        // a marker z of -90.
        radarPlaneDir.transform.localEulerAngles = new Vector3(radarPlaneDir.transform.localEulerAngles.x, radarPlaneDir.transform.localEulerAngles.y, -controler.so_plane.planeParent.transform.localEulerAngles.y);
    }

    void Update()
    {
        checkInRadar();
        setRoate();
    }
}

public class SO_RayRotate : MonoBehaviour
{
    public float speed = 5;//速度

    void Update()
    {
        // Rotate turns about the object's own Y axis; with speed 5 that is 5 degrees per second,
        // one full turn in 72 seconds.
        transform.Rotate(new Vector3(0, Time.deltaTime * speed, 0));
    }
}

public class SO_RayTool : MonoBehaviour
{
    public GameObject center;                                                   //中心点
    public float length = 600, width = 600;                                     //长   高
    public float scale = 1;                                                     //步长
    /// <summary>
    /// Indexed [row, column], with rows spanning width and columns spanning length; cell [0,0]
    /// holds an absolute height and every other probed cell holds its difference from it.
    /// </summary>
    public float[,] rayHeight;                                                  //高度地图
    public bool isDisplayCube = false;                                          //是否显示方块
    public GameObject trueObj;
    private bool isSetBoundsStart = false;
    /// <summary>
    /// Row currently being scanned; it advances by one each frame while scanning.
    /// </summary>
    private int setBoundsCount = 0;
    
    //比较 这个点的检测高度  和 中心点的检测高度
    public float compare(int i, int j, float mValue)
    {
        // The corner cell is returned unchanged because it is the reference that later cells
        // subtract.
        if (i == 0 && j == 0)
        {
            return mValue;
        }

        // For example, a probe of 12.3 with a corner of 10.0 gives 2.3.
        float ret = mValue - rayHeight[0, 0];

        if (i == 50 && j == 270)
        {
            print(mValue + "   " + ret);
        }

        // Differences within 0.1 of the corner are flattened to exactly 0.
        if (Mathf.Abs(ret) <= 0.1f)
        {
            ret = 0f;
        }
        GunshipGameLogShow.Instance.FuncShowLogic();
        return ret;
    }

    public void showCube()
    {
        // Runs once, only for the current row, matching the row just filled by setBounds.
        for (int row = setBoundsCount; row < setBoundsCount + 1; row++)
        {
            for (int column = 0; column < length / scale; column++)
            {
                // Only cells in the first row or first column get a cube, so after row 0 each
                // frame adds just its column-0 cube.
                if (row == 0 || column == 0)
                {
                    GameObject go = Instantiate(trueObj) as GameObject;
                    go.transform.localScale = new Vector3(scale, scale, scale);
                    go.name = row + "_" + column;
                    float height = 0;
                    if (row == 0 && column == 0)
                    {
                        height = rayHeight[0, 0];
                    }
                    else
                    {
                        // The corner height is added back to turn the stored difference into an
                        // absolute height.
                        height = rayHeight[0, 0] + rayHeight[row, column];
                    }
                    // The grid is centred on center: with length 600, scale 1 and center x 100,
                    // column 10 sits at x = -300 + 100 + 10 = -190.
                    go.transform.position = new Vector3(-length / 2 + center.transform.position.x + scale * column, height,
                                                        -width / 2 + center.transform.position.z + scale * row);
                }
            }
        }
        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    public void fileStorage()
    {
        storageRayMessage();
        print(transform.parent.name + " is storage over!");
    }

    public void setBoundsProgress()
    {
        print(transform.parent.name + " : allCount " + width / scale + " nowCount " + setBoundsCount);
    }
    public void rayInit()
    {
        // With the defaults 600, 600 and 1 this is a 600 by 600 grid; scale 2 would give 300 by
        // 300.
        rayHeight = new float[(int)(width / scale), (int)(length / scale)];
        isSetBoundsStart = true;
    }

    public void setBounds()
    {
        for (int row = setBoundsCount; row < setBoundsCount + 1; row++)
        {
            for (int column = 0; column < length / scale; column++)
            {
                float startX = -length / 2 + center.transform.position.x + scale * column;
                float startY = 0;
                float startZ = -width / 2 + center.transform.position.z + scale * row;
                Vector3 startPos = new Vector3(startX, startY, startZ);
                // The probe starts at height 0 over the cell; a result of -256 is treated as no
                // ground found.
                startY = All_Powerful_Func.setGroundPosition(startPos);
                if (startY != -256)
                {
                    // The probe is rounded to one decimal, made relative by compare, and rounded
                    // again; cell [0,0] is written first, so later cells have their reference
                    // ready.
                    rayHeight[row, column] = float.Parse(compare(row, column, float.Parse(startY.ToString("0.0"))).ToString("0.0"));
                }
                else
                {
                    // Misses keep -256 rather than a relative value.
                    rayHeight[row, column] = -256;
                }
            }
        }
        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    void Start()
    {
        // Keeps the row-per-frame scan going when the application loses focus.
        Application.runInBackground = true;
        rayInit();
    }

    public void storageRayMessage()
    {
        // The file name joins the grandparent's name, this object's name and a fixed suffix, so it
        // needs two ancestor transforms.
        StreamWriter raySw = File.CreateText(GlobalDefineData.BOUNDS_STORAGE_PATH + transform.parent.parent.name + "_" + transform.name + "_height.txt");
        string raystr = string.Empty;
        // The header is width, length and scale, followed by every cell in row order, each ending
        // in a bar; a 2 by 2 grid at scale 1 gives 2|2|1|a|b|c|d|.
        raystr = raystr + width + "|" + length + "|" + scale + "|";
        for (int row = 0; row < width / scale; row++)
        {
            for (int column = 0; column < length / scale; column++)
            {
                raystr = raystr + rayHeight[row, column] + "|";
            }
        }
        raySw.Write(raystr);
        raySw.Close();
        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    void Update()
    {
        if (isSetBoundsStart)
        {
            setBounds();
            setBoundsProgress();
            if (isDisplayCube)
            {
                showCube();
            }
            // After width / scale frames, 600 with the defaults, scanning stops and the file is
            // written once.
            setBoundsCount++;
            if (setBoundsCount >= width / scale)
            {
                isSetBoundsStart = false;
                fileStorage();
            }
        }
        GunshipGameLogShow.Instance.FuncShowLogic();
    }
}

public class SO_Result : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; if several copies exist, the last one to wake is the one kept.
    /// </summary>
    public static SO_Result instance;
    /// <summary>
    /// These attributes let values saved under the old field names load into the renamed fields.
    /// </summary>
    [FormerlySerializedAs("destroyCount")]
    public int destroyedNum = 0;
    [FormerlySerializedAs("destroyAward")]
    public int destroyedPrize = 0;
    [FormerlySerializedAs("pickUpItemCoinCount")]
    public int pickUpItemCoinNum = 0;
    [FormerlySerializedAs("pickUpItemCoinAward")]
    public int pickUpItemCoinPrize = 0;

    void Awake()
    {
        instance = this;
    }

    public void reset()
    {
        // The chained assignment sets all four counters to 0.
        destroyedPrize = destroyedNum = pickUpItemCoinPrize = pickUpItemCoinNum = 0;
    }

    void Update()
    {
        // F2 and F3 force task success or failure, only when the editor flag is set.
        if (GunshipGameData.isEditor)
        {
            if (Input.GetKeyDown(KeyCode.F2))
            {
                SO_Task.instance.taskSuccess();
            }
            if (Input.GetKeyDown(KeyCode.F3))
            {
                SO_Task.instance.taskFail();
            }
        }
        GunshipGameLogShow.Instance.GameShowUpdate();
    }
}

public class SO_Rocket : SO_Weapon
{
    private float percentX, percentY;
    public override void nguiClickShotWeapon(float percentX, float percentY)
    {
        if (checkCanWeaponShoot() == true)
        {
            // While the aim is inside its area, getShotPercent may replace the tapped percentages
            // through ref.
            if (controler.so_aim.isIn == true)
            {
                getShotPercent(ref percentX, ref percentY);
            }
            // The percentages are saved in fields so the delayed shotAgain fires at the same
            // point.
            this.percentX = percentX;
            this.percentY = percentY;
            // A frequency of 4 is split into two volleys of 2, the second 0.2 s later; any other
            // value fires in a single volley.
            if (weaponProperty.freCount == 4)
            {
                Invoke("shotAgain", 0.2f);
                // shotCount++ passes the current count and then advances it, so each volley gets
                // its own number; the last argument is 0 here and 1 in shotAgain.
                controler.warplane.shootRocket(percentX, percentY, this, 2, shotCount++, 0);
            }
            else
            {
                controler.warplane.shootRocket(percentX, percentY, this, weaponProperty.freCount, shotCount++, 0);
            }
            uiClickShotSetData();
            SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.GAMING_ROCKET_SHOT);
        }
        else if (isWeaponHaveNoClip())
        {
            SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.GAMING_MISSION_NO_CLIP);
        }
        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    public void shotAgain()
    {
        // Each coordinate is shifted by up to 1 either way, so the second volley lands near the
        // first rather than on it.
        percentX += Random.Range(-1f, 1f);
        percentY += Random.Range(-1f, 1f);
        controler.warplane.shootRocket(percentX, percentY, this, 2, shotCount++, 1);
    }

    void Update()
    {
        if (isResume == true)
        {
            // Passes the total recharge time and the time elapsed since it began.
            countShow(weaponProperty.resumeAllTime, Time.time - resumeStartTime);
        }
    }
}
