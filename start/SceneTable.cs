// The host's scene table: for each scene index, the root objects and their components (the game's
// own classes), as the scene files hold them. The scene builder fills every serialized field left
// null (DESIGN.md); where a job needs another inspector value, it is set here, with the reason.
using UnityEngine;

public static partial class SceneTable
{
    public static void Register()
    {
        Engine.scenes[1] = MainMenu;
        Engine.scenes[2] = Battle;
        Engine.scenes[ToolsScene] = Tools;
    }
}
