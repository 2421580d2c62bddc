using System.Reflection;
using UnityEngine;
using Xunit;

// J5 scene flow: timed loads, idle restart, the door, the intro video, the quit splash.
public class SceneFlowTests
{
    [Fact]
    public void LoadGameYield_LoadsTheNextSceneAfterTempo()
    {
        Engine.Reset();
        var load = new GameObject("Loader").AddComponent<LoadGame_Yield>();
        load.tempo = 2; load.PulaCena = "Labirinto";
        Engine.Run(1.9f);
        Assert.Equal("", Application.loadedLevelName);
        Assert.False(Screen.showCursor);
        Engine.Run(0.2f);
        Assert.Equal("Labirinto", Application.loadedLevelName);
    }

    [Fact]
    public void TimeOutRestart_LoadsAfterIdling_AndAClickRestartsTheCount()
    {
        Engine.Reset();
        var t = new GameObject("Idle").AddComponent<timeOutRestart>();
        t.myTimer = 3; t.NovoTempo = 3; t.PulaCena = "Titulo";
        Engine.Run(2);
        Input.SetMouseButton(0, true); Engine.Step(); Input.SetMouseButton(0, false);
        Engine.Run(2.8f);
        Assert.Equal("", Application.loadedLevelName);
        Engine.Run(0.3f);
        Assert.Equal("Titulo", Application.loadedLevelName);
    }

    [Fact]
    public void WalkingThroughTheDoor_StopsTheSphereVideo_AndLoadsTheScene()
    {
        Engine.Reset();
        JumpScene_PortaCollider.terminouVideo = false;
        var sphere = Scene.Inactive("Esfera", new Vector3(0, 5, 0), typeof(Renderer), typeof(AudioSource));
        sphere.active = true;
        sphere.audio.clip = new AudioClip("video", 30); sphere.audio.Play();
        var door = Scene.Inactive("Porta", new Vector3(0, 0, 3), typeof(BoxCollider), typeof(JumpScene_PortaCollider));
        door.collider.isTrigger = true;
        var jump = door.GetComponent<JumpScene_PortaCollider>();
        jump.Delay = 1; jump.PulaCena = "Sala2"; jump.Esfera = sphere; jump.TexturaVideoBase = new Texture2D(4, 4);
        door.active = true;
        var visitor = new GameObject("Visitante").AddComponent<CharacterController>();
        Engine.Run(0.5f);
        Assert.Equal("", Application.loadedLevelName);
        visitor.transform.position = new Vector3(0, 0, 3);
        Engine.Step();
        Assert.Same(jump.TexturaVideoBase, sphere.renderer.material.mainTexture);
        Assert.False(sphere.audio.isPlaying);
        Engine.Run(0.9f);
        Assert.Equal("", Application.loadedLevelName);
        Engine.Run(0.2f);
        Assert.Equal("Sala2", Application.loadedLevelName);
    }

    static TocaVideoPulaCena Intro(MovieTexture movie)
    {
        var go = Scene.Inactive("Intro", Vector3.zero, typeof(Renderer), typeof(AudioSource), typeof(TocaVideoPulaCena));
        go.renderer.material.mainTexture = movie;
        var intro = go.GetComponent<TocaVideoPulaCena>();
        intro.AudioToPlay = new AudioClip("intro", 3); intro.CenaToLoad = "Menu";
        go.active = true;
        return intro;
    }

    [Fact]
    public void IntroVideo_PlaysOnce_ThenLoadsTheNextOrTheLastVisitedScene()
    {
        Engine.Reset();
        foreach (var f in new[] { "JaRodouVideo", "TerminouVideo" })
            typeof(TocaVideoPulaCena).GetField(f, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        var movie = new MovieTexture("intro", 3);
        var intro = Intro(movie);
        Engine.Step();
        Assert.True(movie.isPlaying);
        Assert.True(intro.audio.isPlaying);
        Assert.Same(intro.AudioToPlay, intro.audio.clip);
        Engine.Run(2.9f);
        Assert.Equal("", Application.loadedLevelName);
        Engine.Run(0.2f);
        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.Equal(1, PlayerPrefs.GetInt("JaJogouAntes"));
        // Back at the intro later in the run: no replay, straight to the last visited scene.
        PlayerPrefs.SetString("LastLevelVisited", "Sala3");
        var again = new MovieTexture("intro", 3);
        Intro(again);
        Engine.Step();
        Assert.False(again.isPlaying);
        Assert.Equal("Sala3", Application.loadedLevelName);
    }

    [Fact]
    public void Quit_ShowsTheSplashScene_ThenQuitsAfterTheTimeout()
    {
        Engine.Reset();
        new GameObject("Quit").AddComponent<QuitGameSplash>();
        Engine.Step();
        Application.Quit();
        Assert.False(Engine.HasQuit);
        Engine.Step();
        Assert.Equal("finalsplash", Application.loadedLevelName);
        Engine.Run(1.8f);
        Assert.False(Engine.HasQuit);
        Engine.Run(0.2f);
        Assert.True(Engine.HasQuit);
    }
}
