// The level designer's scene (none of the game's): the map tools as a designer puts them in a scene
// and plays it (`dotnet run --project start -- tools`). Their Start and Update do the work and write
// the map data below the working directory, at GlobalDefineData.BOUNDS_STORAGE_PATH.
using UnityEngine;

public static partial class SceneTable
{
    /// <summary>The tools' scene index, past the game's scenes.</summary>
    public const int ToolsScene = 3;

    static GameObject ToolPart(GameObject parent, string name, Vector3 position, params System.Type[] components)
    {
        GameObject go = new GameObject(name, components);
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.position = position;
        return go;
    }

    /// <summary>A wall or box of the map: its place, turn (Euler degrees) and size.</summary>
    static GameObject ToolPart(GameObject parent, string name, Vector3 position, Vector3 euler, Vector3 scale, params System.Type[] components)
    {
        GameObject go = ToolPart(parent, name, position, components);
        go.transform.eulerAngles = euler;
        go.transform.localScale = scale;
        return go;
    }

    static void Tools()
    {
        // The files are named after this root: <root>_bounds.txt, <root>_config.txt and
        // <root>_<part>_height.txt (BorderToolDifficult's after GunshipGameData.mapIndex, here 0,
        // a map no level uses, so that the game's own map files stay as they are).
        GunshipGameData.mapIndex = 0;
        GameObject map = new GameObject("tools");
        Vector3 one = Vector3.one, across = new Vector3(0f, 0f, 90f), along = new Vector3(0f, 90f, 0f);

        // BorderTool starts BorderToolDifficult when one of its children is a "complex" shape and
        // BorderToolEasy otherwise, so each tool has its own BorderTool. A wall is the plane of its
        // local x = 0: turned so that x crosses it.
        GameObject easy = ToolPart(map, "borderEasy", Vector3.zero, typeof(BorderTool), typeof(BorderToolEasy));
        BorderTool border = easy.GetComponent<BorderTool>();
        border.boundsToolSimple = easy.GetComponent<BorderToolEasy>();
        SceneBuilder.KeepNull(border, "boundsToolComplex");
        ToolPart(easy, "center", new Vector3(0f, 20f, 0f));
        ToolPart(easy, "out_height_0", new Vector3(0f, 0f, 0f), across, one);
        ToolPart(easy, "out_height_1", new Vector3(0f, 40f, 0f), across, one);
        ToolPart(easy, "out_length_0", new Vector3(-50f, 0f, 0f), Vector3.zero, one);
        ToolPart(easy, "out_length_1", new Vector3(50f, 0f, 0f), Vector3.zero, one);
        ToolPart(easy, "out_width_0", new Vector3(0f, 0f, -50f), along, one);
        ToolPart(easy, "out_width_1", new Vector3(0f, 0f, 50f), along, one);
        ToolPart(easy, "inHollow", new Vector3(0f, 20f, 0f), Vector3.zero, new Vector3(20f, 20f, 20f));

        // One complex shape: its "out" planes, between the grid's cells, and the point inside them.
        GameObject difficult = ToolPart(map, "borderDifficult", Vector3.zero, typeof(BorderTool), typeof(BorderToolDifficult));
        border = difficult.GetComponent<BorderTool>();
        BorderToolDifficult complexTool = difficult.GetComponent<BorderToolDifficult>();
        border.boundsToolComplex = complexTool;
        SceneBuilder.KeepNull(border, "boundsToolSimple");
        complexTool.center = ToolPart(difficult, "center", Vector3.zero);
        complexTool.start = ToolPart(difficult, "start", new Vector3(0f, 0f, -150f));
        GameObject complex = ToolPart(difficult, "complex0", Vector3.zero);
        ToolPart(complex, "out_0", new Vector3(-105f, 0f, 0f), Vector3.zero, one);
        ToolPart(complex, "out_1", new Vector3(105f, 0f, 0f), Vector3.zero, one);
        ToolPart(complex, "out_2", new Vector3(0f, 0f, -105f), along, one);
        ToolPart(complex, "out_3", new Vector3(0f, 0f, 105f), along, one);
        // Set here, so that the builder adds no "compareCenter" child, which boundsInit would take
        // for the center.
        complexTool.compareCenter = ToolPart(complex, "compareCenter", Vector3.zero);
        ToolPart(difficult, "inHollow", Vector3.zero, Vector3.zero, new Vector3(20f, 20f, 20f));

        // The ground (a mesh collider) with a raised block (a box collider), 10 and 30 high.
        ToolPart(map, "ground", new Vector3(0f, 5f, 0f), Vector3.zero, new Vector3(120f, 10f, 120f), typeof(MeshCollider));
        ToolPart(map, "block", new Vector3(15f, 20f, 0f), Vector3.zero, new Vector3(21f, 20f, 31f), typeof(BoxCollider));
        // A height part: the tool samples the 100 x 100 square about it in steps of 5 (its default,
        // 600 x 600 in steps of 1, would take minutes to write).
        SO_RayTool ray = ToolPart(ToolPart(map, "height", Vector3.zero), "1", Vector3.zero, typeof(SO_RayTool)).GetComponent<SO_RayTool>();
        ray.length = ray.width = 100f;
        ray.scale = 5f;

        // A path of three nodes; the marks are copies of a mesh, which takes a colour, and a label.
        SO_PathTool pathTool = ToolPart(map, "pathTool", Vector3.zero, typeof(SO_PathTool)).GetComponent<SO_PathTool>();
        pathTool.path = ToolPart(pathTool.gameObject, "path", Vector3.zero);
        GameObject route = ToolPart(pathTool.path, "path_1", new Vector3(0f, 50f, 0f));
        ToolPart(route, "node_0", new Vector3(0f, 50f, 0f));
        ToolPart(route, "node_1", new Vector3(50f, 50f, 0f));
        ToolPart(route, "node_2", new Vector3(50f, 50f, 50f));
        pathTool.singlePathMesh = ToolPart(pathTool.gameObject, "singlePathMesh", Vector3.zero, typeof(MeshRenderer));
        pathTool.singlePathMesh.renderer.sharedMaterial = new Material(Shader.Find("Diffuse"));
        pathTool.textMesh = ToolPart(pathTool.gameObject, "textMesh", Vector3.zero, typeof(TextMesh));

        ToolPart(map, "fixTheName", Vector3.zero, typeof(FixTheName));
    }
}
