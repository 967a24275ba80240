/*
 * Sets up a level's scene look from GunshipGameData: it loads skybox materials, installs the
 * level's lightmap, clones the map prefab, then picks sky, fog and ambient light by map index.
 * init is the entry point; it runs startInit before anything reads the material array, then
 * lightMapSettting, which uses checkIsBossLevel and getBossIndex to pick the texture. Each map
 * branch shows either a camera background colour or a tinted skybox, depending on the mobile-layer
 * check, and gives the fog the same colour as that background.
 */
using UnityEngine;
public class SO_Para : MonoBehaviour {

    /// <summary>
    /// Indexed with mapIndex - 1 in init, so map 1 uses entry 0 and map 6 uses entry 5; a mapIndex
    /// of 0 or one past the array's end throws IndexOutOfRangeException.
    /// </summary>
    public GameObject[] baseLight = new GameObject[6];
    /// <summary>
    /// Filled by startInit from Scene/skyBox1 to skyBox3; maps 1, 5 and 6 use entry 0, map 2 entry
    /// 1, maps 3 and 4 entry 2. Entries stay null when the mobile-layer check turns skyboxes off,
    /// and init reads them only in the other case.
    /// </summary>
    Material[] material = new Material[3];

    /**是否是boss关卡的判读*/
    public bool checkIsBossLevel()
    {
        // Every level from 101 upward counts as a boss level.
        if (GunshipGameData.level >= 101)
        {
            return true;
        }
        return false;
    }
    /**取得boss的id*/
    public int getBossIndex()
    {
        // Integer division groups boss levels in blocks of eight: 101 to 108 give 0 and return
        // 101, 109 to 116 give 1 and return 109, and every later level returns 117. For level 112,
        // replaceLevel is 11 and 11 / 8 is 1, so the result is 109.
        int replaceLevel = GunshipGameData.level  - 101;
        if (replaceLevel / 8 == 0)
        {
            return 101;
        }
        else if (replaceLevel / 8 == 1)
        {
            return 109;
        }
        GunshipGameLogShow.Instance.FuncShowLogic();
        return 117;
    }
    public void init()
    {
        // startInit has to run first because the map branches below read the materials it loads.
        startInit();
        lightMapSettting();
        GameObject backMapObj = baseLight[GunshipGameData.mapIndex-1];
        backMapObj = Instantiate(backMapObj) as GameObject;

        // Fog is switched on up front; each map branch then keeps or clears it through
        // checkHaveFog, and a mapIndex with no branch leaves fog on with the previous colour and
        // distances.
        RenderSettings.fog = true;
        
        if (GunshipGameData.mapIndex == 1)
        {
            if (SO_MobileLayer.checkIsNoUseMobile())
            {
                // With skyboxes off, the background colour stands in for the sky and equals the
                // fog colour below, so distant objects fade into it.
                SO_Camera.instance.myCamera.backgroundColor = new Color(0.76078431372549f, 0.74509803921569f, 0.49019607843137f, 1);
            }
            else
            {
                RenderSettings.skybox = material[0];
                // The tint is written on the shared material each time, so maps that reuse
                // material[0] or material[2] each set their own tint instead of keeping the last
                // one.
                RenderSettings.skybox.SetColor("_Tint", new Color(0.37254901960784f, 0.34117647058824f, 0.19607843137255f, 120 / 255f));
            }
           

            if (SO_MobileLayer.checkHaveFog() == true)
            {
                RenderSettings.fog = true;
                RenderSettings.fogColor =new Color(0.76078431372549f, 0.74509803921569f, 0.49019607843137f, 1);
                
                // Fog starts 800 units from the camera and is full at 1500; the other maps use
                // their own ranges, map 5 the widest at 1500 to 3000.
                RenderSettings.fogStartDistance = 800;
                RenderSettings.fogEndDistance = 1500;
            }
            else
            {
                RenderSettings.fog = false;
            }
          
            // Only map 1 gets this warm ambient colour; maps 2 to 6 all use grey 118/255.
            RenderSettings.ambientLight = new Color(215 / 255f, 214 / 255f, 170 / 255f, 1);

           
        }
        else if (GunshipGameData.mapIndex == 2)
        {

            if (SO_MobileLayer.checkIsNoUseMobile())
            {

                SO_Camera.instance.myCamera.backgroundColor =new Color(0.3137254901961f, 0.2745098039216f, 0.2705882352941f, 1);

            }
            else
            {
                RenderSettings.skybox = material[1];
                RenderSettings.skybox.SetColor("_Tint", new Color(129 / 255f, 129 / 255f, 129 / 255f, 128 / 255f));
            }
          
            if (SO_MobileLayer.checkHaveFog() == true)
            {
                RenderSettings.fog = true;

                RenderSettings.fogColor =new Color(0.3137254901961f, 0.2745098039216f, 0.2705882352941f, 1);
                RenderSettings.fogStartDistance = 900;
                RenderSettings.fogEndDistance = 1200;
            }
            else
            {
                RenderSettings.fog = false;
            }

            RenderSettings.ambientLight = new Color(118 / 255f, 118 / 255f, 118 / 255f, 1);
        }
        else if (GunshipGameData.mapIndex == 3)
        {

            if (SO_MobileLayer.checkIsNoUseMobile())
            {

                SO_Camera.instance.myCamera.backgroundColor = new Color(87 / 255f, 96 / 255f, 101 / 255f, 1);

            
            }
            else
            {
                RenderSettings.skybox = material[2];
                RenderSettings.skybox.SetColor("_Tint", new Color(185 / 255f, 185 / 255f, 185 / 255f, 128 / 255f));
            }
           
            if (SO_MobileLayer.checkHaveFog() == true)
            {
                RenderSettings.fog = true;

                RenderSettings.fogColor = new Color(87 / 255f, 96 / 255f, 101 / 255f, 1);
                RenderSettings.fogStartDistance = 850;
                RenderSettings.fogEndDistance = 1500;
            }
            else
            {
                RenderSettings.fog = false;
            }

            RenderSettings.ambientLight = new Color(118 / 255f, 118 / 255f, 118 / 255f, 1);
        }
        else if (GunshipGameData.mapIndex == 4) 
        {
            if (SO_MobileLayer.checkIsNoUseMobile())
            {

                SO_Camera.instance.myCamera.backgroundColor = new Color(0.21568627450980f, 0.30588235294118f, 0.34901960784314f, 1);

             }
            else
            {
                RenderSettings.skybox = material[2];
                RenderSettings.skybox.SetColor("_Tint", new Color(164 / 255f, 164 / 255f, 164 / 255f, 128 / 255f));
            }
           
            if (SO_MobileLayer.checkHaveFog() == true)
            {
                RenderSettings.fog = true;

                RenderSettings.fogColor =new Color(0.21568627450980f, 0.30588235294118f, 0.34901960784314f, 1);
                RenderSettings.fogStartDistance =850;
                RenderSettings.fogEndDistance = 1200;
            }
            else
            {
                RenderSettings.fog = false;
            }

            RenderSettings.ambientLight = new Color(118 / 255f, 118 / 255f, 118 / 255f, 1);
        }
        else if (GunshipGameData.mapIndex == 5) 
        {
            if (SO_MobileLayer.checkIsNoUseMobile())
            {
                SO_Camera.instance.myCamera.backgroundColor = new Color(0.86666666666667f, 0.90980392156863f, 0.55686274509804f, 1);

           
            }
            else
            {
                RenderSettings.skybox = material[0];
                RenderSettings.skybox.SetColor("_Tint", new Color(128 / 255f, 127 / 255f, 64 / 255f, 128 / 255f));
            }
          
            if (SO_MobileLayer.checkHaveFog() == true)
            {
                RenderSettings.fog = true;

                RenderSettings.fogColor =new Color(0.86666666666667f, 0.90980392156863f, 0.55686274509804f, 1);
                RenderSettings.fogStartDistance = 1500;
                RenderSettings.fogEndDistance = 3000;
            }
          else
            {
                RenderSettings.fog = false;
            }

            RenderSettings.ambientLight = new Color(118 / 255f, 118 / 255f, 118 / 255f, 1);
        }
        else if (GunshipGameData.mapIndex == 6) 
        {
            if (SO_MobileLayer.checkIsNoUseMobile())
            {

                SO_Camera.instance.myCamera.backgroundColor = new Color(0.5372549019608f, 0.77647058823529f, 0.85882352941176f, 1);


            }
           else
            {
                RenderSettings.skybox = material[0];
                RenderSettings.skybox.SetColor("_Tint", new Color(111 / 255f, 133 / 255f, 131 / 255f, 128 / 255f));
            }
            
            if (SO_MobileLayer.checkHaveFog() == true)
            {
                RenderSettings.fog = true;

                RenderSettings.fogColor =new Color(0.5372549019608f, 0.77647058823529f, 0.85882352941176f, 1);
                RenderSettings.fogStartDistance = 1000;
                RenderSettings.fogEndDistance = 2000;
            }
            else
            {
                RenderSettings.fog = false;
            }

            RenderSettings.ambientLight = new Color(118 / 255f, 118 / 255f, 118 / 255f, 1);
        }


        GunshipGameLogShow.Instance.FuncShowLogic();
    }
    /**光照贴图设置*/
    public void lightMapSettting()
    {

        Texture2D lightMapTexture=null;
        
        if (checkIsBossLevel() == true)
        {
            // Boss levels share lightmaps by group, so level 112 loads Scene/LightMap/109; other
            // levels load by their own number, such as Scene/LightMap/5.
            lightMapTexture= Resources.Load("Scene/LightMap/" + getBossIndex()) as Texture2D;
        }
        else
        {
            // If the resource is missing or is not a Texture2D, the as cast yields null and the
            // lightmap slot is set to null.
            lightMapTexture = Resources.Load("Scene/LightMap/" + GunshipGameData.level) as Texture2D;
        }

        // Replaces the whole lightmap list with one entry, so only lightmap index 0 is available
        // to renderers afterwards.
        LightmapData[] lightMapDataArray = new LightmapData[]{new LightmapData()};
        lightMapDataArray[0].lightmapFar = lightMapTexture;


        LightmapSettings.lightmaps = lightMapDataArray;

        GunshipGameLogShow.Instance.FuncShowLogic();
    }
    void startInit()
    {
        // Materials load only when skyboxes are in use, matching the branches in init that assign
        // them.
        if (SO_MobileLayer.checkIsNoUseMobile() == false)
        {

            for (int i = 0; i < material.Length; i++)
            {
                material[i] = Resources.Load("Scene/skyBox" + (i + 1)) as Material;
            }
        }
        GunshipGameLogShow.Instance.GameShowUpdate();
    }
}
