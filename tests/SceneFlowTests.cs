/*
 * Covers the scripts that change scene: LoadGame_Yield after a delay, timeOutRestart after idling,
 * JumpScene_PortaCollider on entering a door, TocaVideoPulaCena for the intro, and QuitGameSplash
 * on quit. Each test asserts that the loaded level name is still empty just before the expected
 * moment and equals the target just after it. This brackets the timing within a few tenths of a
 * second. Static flags that the scripts keep are reset by hand first, through reflection where
 * they are private.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

// Scene flow: timed loads, idle restart, the door, the intro video, the quit splash.
public class SceneFlowTests
{
    /// <summary>
    /// Stays empty until a level load happens after Engine.Reset.
    /// </summary>
    static string Level => Application.loadedLevelName;

    [Fact]
    public void LoadGameYield_LoadsTheNextSceneAfterTempo()
    {
        Engine.Reset();
        var load = new GameObject("Loader").AddComponent<LoadGame_Yield>();
        load.tempo = 2; load.PulaCena = "Labirinto";
        Engine.Run(1.9f);
        Assert.Equal("", Level);
        // Also checks that the loader hides the cursor.
        Assert.False(Screen.showCursor);
        Engine.Run(0.2f);
        Assert.Equal("Labirinto", Level);
    }

    [Fact]
    public void TimeOutRestart_LoadsAfterIdling_AndAClickRestartsTheCount()
    {
        Engine.Reset();
        var t = new GameObject("Idle").AddComponent<timeOutRestart>();
        // myTimer and NovoTempo are both 3 s, and the click at 2 s must restart the count. So
        // nothing loads at 4.8 s, but Titulo loads by 5.1 s, about 3 s after the click.
        t.myTimer = t.NovoTempo = 3; t.PulaCena = "Titulo";
        Engine.Run(2);
        Input.SetMouseButton(0, true); Engine.Step(); Input.SetMouseButton(0, false);
        Engine.Run(2.8f);
        Assert.Equal("", Level);
        Engine.Run(0.3f);
        Assert.Equal("Titulo", Level);
    }

    [Fact]
    public void WalkingThroughTheDoor_StopsTheSphereVideo_AndLoadsTheScene()
    {
        Engine.Reset();
        // terminouVideo is a public static flag, so it would otherwise keep its value from another
        // test.
        JumpScene_PortaCollider.terminouVideo = false;
        var sphere = new GameObject("Esfera");
        sphere.AddComponent<Renderer>();
        sphere.AddComponent<AudioSource>().clip = new AudioClip("video", 30);
        sphere.audio.Play();
        var door = new GameObject("Porta").AddComponent<BoxCollider>();
        door.transform.position = new Vector3(0, 0, 3); door.isTrigger = true;
        var jump = door.gameObject.AddComponent<JumpScene_PortaCollider>();
        jump.Delay = 1; jump.PulaCena = "Sala2"; jump.Esfera = sphere; jump.TexturaVideoBase = new Texture2D(4, 4);
        // The visitor is a CharacterController placed away from the door for 0.5 s and then moved
        // into it.
        var visitor = new GameObject("Visitante").AddComponent<CharacterController>();
        Engine.Run(0.5f);
        visitor.transform.position = door.transform.position;
        Engine.Step();
        // Entering swaps the sphere's texture to the base one and stops its sound on the same
        // frame, and the load follows about Delay = 1 s later.
        Assert.Same(jump.TexturaVideoBase, sphere.renderer.material.mainTexture);
        Assert.False(sphere.audio.isPlaying);
        Engine.Run(0.9f);
        Assert.Equal("", Level);
        Engine.Run(0.2f);
        Assert.Equal("Sala2", Level);
    }

    static MovieTexture Intro()
    {
        // The object is built inactive so the movie texture, clip and scene name are in place
        // before the script starts.
        var go = Scene.Inactive("Intro", Vector3.zero, typeof(Renderer), typeof(AudioSource), typeof(TocaVideoPulaCena));
        var movie = new MovieTexture("intro", 3);
        go.renderer.material.mainTexture = movie;
        var intro = go.GetComponent<TocaVideoPulaCena>();
        intro.AudioToPlay = new AudioClip("intro", 3); intro.CenaToLoad = "Menu";
        go.active = true;
        return movie;
    }

    [Fact]
    public void IntroVideo_PlaysOnce_ThenLoadsTheNextOrTheLastVisitedScene()
    {
        Engine.Reset();
        foreach (var f in new[] { "JaRodouVideo", "TerminouVideo" })
            typeof(TocaVideoPulaCena).GetField(f, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        var movie = Intro();
        Engine.Step();
        var sound = Object.FindObjectOfType(typeof(AudioSource)) as AudioSource;
        Assert.True(movie.isPlaying && sound.isPlaying && sound.clip.name == "intro");
        // The 3 s clip plays to its end before Menu loads, and JaJogouAntes is then set to 1.
        Engine.Run(2.9f);
        Assert.Equal("", Level);
        Engine.Run(0.2f);
        Assert.Equal("Menu", Level);
        Assert.Equal(1, PlayerPrefs.GetInt("JaJogouAntes"));
        // Back at the intro later in the run: no replay, straight to the last visited scene.
        PlayerPrefs.SetString("LastLevelVisited", "Sala3");
        // A second intro, with the flags still set, must not play and must load LastLevelVisited
        // on its first frame.
        movie = Intro();
        Engine.Step();
        Assert.False(movie.isPlaying);
        Assert.Equal("Sala3", Level);
    }

    [Fact]
    public void Quit_ShowsTheSplashScene_ThenQuitsAfterTheTimeout()
    {
        Engine.Reset();
        new GameObject("Quit").AddComponent<QuitGameSplash>();
        Engine.Step();
        // The first quit call does not quit; instead, on the next frame, finalsplash loads, and
        // the real quit comes about 2 s later.
        Application.Quit();
        Assert.False(Engine.HasQuit);
        Engine.Step();
        Assert.Equal("finalsplash", Level);
        Engine.Run(1.8f);
        Assert.False(Engine.HasQuit);
        Engine.Run(0.2f);
        Assert.True(Engine.HasQuit);
    }
}
