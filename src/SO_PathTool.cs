/*
 * Builds a visible model of the waypoint hierarchy under path when the scene starts. Each child of
 * path becomes either one coloured marker, if it has no children, or a chain of stretched segments
 * joining its children in order, and each gets a TextMesh label. Everything goes under a new
 * pathParent object, with one random colour per path.
 */
using UnityEngine;
using System;
public class SO_PathTool : MonoBehaviour
{

    public GameObject path;
    public GameObject singlePathMesh;
    public GameObject textMesh;
    /**把路径点利用简单的模型转换成非常直观的线性路径模型*/
    public void parsePath()
    {
        // A new root is made on every call, so calling parsePath twice builds a second copy.
        GameObject outPathParentObj = new GameObject("pathParent");
       
        //遍历每个路径点
        for (int i = 0; i < path.transform.childCount; i++)
        {
            Transform secondPath = path.transform.GetChild(i);


            //第一种情况,二级路径下面没有子节点
            if (secondPath.childCount == 0)
            {

                GameObject singlePath = Instantiate(singlePathMesh) as GameObject;
                singlePath.renderer.material.color = randomColor();
                singlePath.transform.position = secondPath.transform.position;
                singlePath.name = secondPath.name;
                singlePath.transform.parent = outPathParentObj.transform;

                GameObject label = Instantiate(textMesh) as GameObject;
                label.transform.position = secondPath.transform.position;
                // The label drops the first five characters of the name; a name shorter than five
                // characters makes Substring throw.
                label.GetComponent<TextMesh>().text = secondPath.name.Substring(5, secondPath.name.Length - 5);
                label.transform.parent = singlePath.transform;


            }
            //第二种情况,二级路径下面有子节点，并且子节点有多个
            else
            {

                GameObject secondPathParentObj = new GameObject(secondPath.name);
                secondPathParentObj.transform.parent = outPathParentObj.transform;

                Color color = randomColor();
                // n children give n - 1 segments, each from child j to child j + 1; a path with a
                // single child gets only its label.
                for (int j = 0; j < secondPath.GetChildCount() - 1; j++)
                {

                    GameObject lineObj = Instantiate(singlePathMesh) as GameObject;
                    // Each segment sits at the midpoint, is stretched on z to the gap and turned
                    // toward the next point: from (0,0,0) to (0,0,10) it is centred at (0,0,5)
                    // with z scale 10.
                    lineObj.transform.position = (secondPath.GetChild(j).position + secondPath.GetChild(j + 1).position) / 2;
                    lineObj.renderer.material.color = color;
                    float distance = Vector3.Distance(secondPath.GetChild(j).position, secondPath.GetChild(j + 1).position);
                    lineObj.transform.localScale = new Vector3(1, 1, distance);

                    lineObj.transform.rotation = Quaternion.LookRotation(secondPath.GetChild(j + 1).position - secondPath.GetChild(j).position);
                    lineObj.name = secondPath.GetChild(j).name;
                    lineObj.transform.parent = secondPathParentObj.transform;

                }



                GameObject label = Instantiate(textMesh) as GameObject;
                // The label sits at the path object's own position, not at any of its waypoints.
                label.transform.position = secondPath.transform.position;
                label.GetComponent<TextMesh>().text = secondPath.name.Substring(5, secondPath.name.Length - 5);
                label.transform.parent = secondPathParentObj.transform;

            }

        }

        GunshipGameLogShow.Instance.FuncShowLogic();

    }
    /**解析*/
    public void pathInit()
    {
        parsePath();
    }
    /**产生随机颜色*/
    public Color randomColor()
    {

        return new Color(UnityEngine.Random.Range(0.0f, 1f), UnityEngine.Random.Range(0.0f, 1f), UnityEngine.Random.Range(0.0f, 1f), 1f);
    }
    void Start()
    {
        pathInit();
    }

}
