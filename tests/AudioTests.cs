// The menu's music and the sounds, as the settings set them, played from the start.
using UnityEngine;
using Xunit;
using static Player;

public class AudioTests
{
    [Fact]
    public void MusicFollowsTheSavedSettingAcrossARestartAndTheSlider()
    {
        Player p = Started();
        p.Play("wait 1", "tap UI_Started/startParentGo/settingButton", "wait 1",
            "drag " + Setting + "musicSlider -50 0", "tap " + Setting + "exitButton", "wait 1");

        // A restart: the music fades in to the saved half, over 8 s.
        p.Restart();
        AudioSource music = AudioDebark.instance.audio;
        p.Play("wait 9");
        Assert.True(music.isPlaying);
        Assert.Equal(0.5f, music.volume, 3);

        // The settings' button sound starts, then sound and music are turned off.
        p.Play("tap UI_Started/startParentGo/settingButton", "wait 1", "drag " + Setting + "soundSlider -100 0", "drag " + Setting + "musicSlider -100 0");
        Assert.Equal(0f, music.volume);
        Assert.False(SO_Audio.instance.UI_ONE.audio.isPlaying);
        Assert.Empty(Engine.exceptions);
    }
}
