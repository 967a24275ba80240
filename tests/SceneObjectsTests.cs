// The first commit's scene objects doing their work over frames, as the engine runs them.
using UnityEngine;
using Xunit;

public class SceneObjectsTests
{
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
