using UnityEngine;
using Xunit;

public class SettingGameTests : TestWorld
{
    private static SettingGame Build()
    {
        var go = new GameObject("Settings");
        go.SetActive(false);
        var s = go.AddComponent<SettingGame>();
        s.music = new GameObject("Music").AddComponent<AudioSource>();
        s.voiceOn = new GameObject("VoiceOn");
        s.voiceOff = new GameObject("VoiceOff");
        s.musicOn = new GameObject("MusicOn");
        s.musicOff = new GameObject("MusicOff");
        go.SetActive(true);
        return s;
    }

    [Fact]
    public void StartAppliesSavedSoundAndTheButtonsSaveItBack()
    {
        PlayerPrefs.SetInt("sfx", 0);
        PlayerPrefs.SetInt("music", 1);
        SettingGame s = Build();
        EngineLoop.Frame();

        Assert.True(AudioListener.pause);
        Assert.True(s.voiceOff.activeSelf && !s.voiceOn.activeSelf);
        Assert.False(s.music.mute);
        Assert.True(s.music.ignoreListenerPause);

        s.OffSound();
        s.OnMusic();
        EngineLoop.Frame();
        PlayerPrefs.Reload();
        Assert.Equal(1, PlayerPrefs.GetInt("sfx"));
        Assert.Equal(0, PlayerPrefs.GetInt("music"));
        Assert.False(AudioListener.pause);
        Assert.True(s.music.mute && s.musicOff.activeSelf);
    }
}
