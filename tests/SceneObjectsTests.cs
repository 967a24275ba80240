// The first commit's scene objects doing their work over frames, as the engine runs them.
using System.Linq;
using UnityEngine;
using Xunit;

public class SceneObjectsTests
{
    static T Place<T>(string name) where T : MonoBehaviour
    {
        Engine.Reset();
        GameObject go = new GameObject(name);
        T c = go.AddComponent<T>();
        SceneBuilder.Fill(go);
        return c;
    }

    [Fact]
    public void StartToMoveSweepsTheStarsThenPausesAndRepeats()
    {
        StartToMove stars = Place<StartToMove>("stars");
        Engine.Step(0.1f);
        stars.start(3);
        Engine.Run(0.5f, 0.05f);
        // Half way through the one-second sweep the linear curve gives half alpha, offset at 0.
        Assert.InRange(stars.starMaterial[0].GetFloat("_Alpha"), 0.45f, 0.55f);
        Assert.InRange(stars.starMaterial[2].GetTextureOffset("_ControlTex").x, -0.05f, 0.05f);
        Assert.Equal(0f, stars.starMaterial[3].GetFloat("_Alpha"));
        Engine.Run(0.6f, 0.05f);
        Assert.Equal(0f, stars.starMaterial[0].GetFloat("_Alpha"));
        Engine.Run(2.2f, 0.05f);
        Assert.True(stars.starMaterial[0].GetFloat("_Alpha") > 0f);
    }

    [Fact]
    public void RotateItselfTurnsAboutZAtSixtyToSeventyDegreesASecond()
    {
        RotateItself spinner = Place<RotateItself>("spinner");
        Engine.Step(0.02f);
        float before = spinner.transform.localEulerAngles.z;
        Engine.Run(1f, 0.05f);
        float turned = Mathf.DeltaAngle(before, spinner.transform.localEulerAngles.z);
        Assert.InRange(turned, 60f * 0.999f, 70f * 1.001f);
        Assert.Equal(0f, spinner.transform.localEulerAngles.x, 3);
    }

    [Fact]
    public void ResourceUnloadSceneKeepsOneInstanceAcrossASceneLoad()
    {
        new Host(System.IO.TextWriter.Null).Start();
        ResourceUnloadScenc first = ResourceUnloadScenc.instance;
        Assert.Equal("ResourceUnloadScenc", first.name);
        Application.LoadLevel(1);
        Engine.Run(0.1f);
        ResourceUnloadScenc[] alive = Object.FindObjectsOfType<ResourceUnloadScenc>();
        Assert.Single(alive);
        Assert.Same(first, alive[0]);
        Assert.Same(first, ResourceUnloadScenc.instance);
    }
}
