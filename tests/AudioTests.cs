// The menu's music and the sounds, as the settings set them, played from the start.
using System.IO;
using UnityEngine;
using Xunit;

public class AudioTests
{
    const string Setting = "UI_Started/upestUIParent/settingAllParentGo/setting(Clone)/";

    [Fact]
    public void MusicFollowsTheSavedSettingAcrossARestartAndTheSlider()
    {
        SaveDataTests.FreshSave();
        Host host = new Host(TextWriter.Null);
        host.Start();
        foreach (string line in new[] { "wait 1", "tap UI_Started/startParentGo/settingButton", "wait 1",
            "drag " + Setting + "musicSlider -50 0", "tap " + Setting + "exitButton", "wait 1" })
            host.Execute(line);

        // A restart: the music fades in to the saved half, over 8 s.
        host = new Host(TextWriter.Null);
        host.Start();
        AudioSource music = AudioDebark.instance.audio;
        host.Execute("wait 9");
        Assert.True(music.isPlaying);
        Assert.Equal(0.5f, music.volume, 3);

        // The settings' button sound starts, then sound and music are turned off.
        host.Execute("tap UI_Started/startParentGo/settingButton");
        host.Execute("wait 1");
        host.Execute("drag " + Setting + "soundSlider -100 0");
        host.Execute("drag " + Setting + "musicSlider -100 0");
        Assert.Equal(0f, music.volume);
        Assert.False(SO_Audio.instance.UI_ONE.audio.isPlaying);
        Assert.Empty(Engine.exceptions);
    }
}
