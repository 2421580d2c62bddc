/*
 * Tests the video wall scripts by building a camera, a cursor and an inactive wall, wiring the
 * script's fields and then activating it. Tests drive it by moving the mouse one frame at a time
 * and clicking, and advance time with Engine.Run. The helpers share static fields, and Wall
 * replaces Movie on each call before tests hand it to a script. The cases cover hover glow and cue
 * sounds, background music stopping and returning, the sun animation dimming and brightening,
 * reach limits, and click toggling.
 */
using UnityEngine;
using Xunit;

// Video walls: pointing at or clicking a wall plays its movie texture and sound; leaving stops them.
public class VideoWallTests
{
    /// <summary>
    /// Tests point at the wall with Centre and off it with Away.
    /// </summary>
    static readonly Vector3 Centre = new Vector3(512, 384, 0), Away = Vector3.zero;
    static readonly Texture Base = new Texture2D(4, 4), Glow = new Texture2D(4, 4);
    /// <summary>
    /// Movie is not readonly because Wall gives each test a new one.
    /// </summary>
    static MovieTexture Movie;
    static readonly AudioClip Sound = new AudioClip("trilha", 4);

    /// <summary>
    /// Each move is followed by one frame, so the scripts react before the next assertion.
    /// </summary>
    static void Mouse(Vector3 p) { Input.mousePosition = p; Engine.Step(); }

    // Camera at the origin, a cursor, an inactive wall at (0,0,z) with the script T.
    static T Wall<T>(float z = 5) where T : Component
    {
        Movie = new MovieTexture("video", 4);
        Scene.MainCamera(Vector3.zero);
        Scene.Cursor();
        // The wall stays inactive so a test can set its fields before activation runs the script's
        // start-up.
        return Scene.Inactive("Muro", new Vector3(0, 0, z), typeof(BoxCollider), typeof(Renderer), typeof(AudioSource), typeof(T)).GetComponent<T>();
    }

    // A screen named like the wall, with the renderer and sound that the wall's script plays on.
    static GameObject Screen()
    {
        var go = new GameObject("Muro");
        go.AddComponent<Renderer>();
        go.AddComponent<AudioSource>();
        return go;
    }

    /// <summary>
    /// A looping background track handed to the scripts, so tests can see it stop during a video
    /// and play again afterwards.
    /// </summary>
    static GameObject Music()
    {
        var music = new GameObject("Musica").AddComponent<AudioSource>();
        music.clip = Sound; music.loop = true; music.Play();
        return music.gameObject;
    }

    [Fact]
    public void ClaroWall_HoverCue_ClickPlaysVideo_LeavingStopsIt()
    {
        Engine.Reset();
        var s = Wall<PlayTextureVideoMuroClaro>();
        var v = Screen();
        s.ObjectMuroToPlay = v; s.MovieTextureToPlay = Movie; s.TexturaVideoBase = Base; s.TexturaOverGlow = Glow;
        s.AudioClipToPlay = Sound; s.ListSounds = new[] { new AudioClip("cue0", 1), new AudioClip("cue1", 1) };
        s.Musica = Music();
        s.gameObject.active = true;
        // A fixed seed makes the cue choice repeatable; the loop hovers up to 40 times until the
        // second cue is picked, checking that each hover glows and plays a cue and that each leave
        // restores Base.
        Random.seed = 5;
        bool second = false;
        for (int i = 0; i < 40 && !second; i++)
        {
            Mouse(Centre);
            Assert.True(v.renderer.material.mainTexture == Glow && s.audio.isPlaying);
            second = s.audio.clip == s.ListSounds[1];
            Mouse(Away);
            Assert.Same(Base, v.renderer.material.mainTexture);
        }
        Assert.True(second, "the second hover sound is never chosen");
        Mouse(Centre);
        // The click swaps the screen to the movie texture at once.
        Scene.ClickCentre();
        Assert.Same(Movie, v.renderer.material.mainTexture);
        Engine.Run(1.1f);
        // The video runs for its soundtrack, longer than the hover cue.
        Assert.True(v.renderer.material.mainTexture == Movie && Movie.isPlaying && v.audio.isPlaying && v.audio.clip == Sound);
        // The music is silent during the video; 1.1 s after leaving, it plays again at nearly full
        // volume.
        Assert.False(s.Musica.audio.isPlaying);
        Mouse(Away);
        Assert.True(v.renderer.material.mainTexture == Base && !v.audio.isPlaying);
        Engine.Run(1.1f);
        Assert.True(s.Musica.audio.isPlaying && s.Musica.audio.volume > 0.99f);
    }

    [Fact]
    public void EscuroWall_DimsTheSunWhilePlaying_AndRestoresItWhenTheVideoEnds()
    {
        Engine.Reset();
        var s = Wall<PlayTextureVideoMuroEscuro>();
        // The light starts inactive so that the hover switching it on can be seen.
        var light = new GameObject("Luz"); light.active = false;
        var sun = new GameObject("Sol").AddComponent<Animation>();
        // Both clips are registered under the names the script plays.
        foreach (var n in new[] { "SUN_Diminui_LAB01", "SUN_Aumenta_LAB01" }) sun.AddClip(new AnimationClip(n, 1), n);
        s.ObjectMuroToPlay = s.gameObject; s.MovieTextureToPlay = Movie; s.TexturaVideoBase = Base; s.TexturaOverGlow = Glow;
        s.AudioClipToPlay = Sound; s.ListSounds = new AudioClip[0];
        s.LuzActive = light; s.SolAnimado = sun.gameObject; s.Musica = Music();
        s.gameObject.active = true;
        Mouse(Centre);
        Assert.True(light.active);
        Scene.ClickCentre();
        Assert.True(Movie.isPlaying && s.audio.isPlaying && sun.IsPlaying("SUN_Diminui_LAB01"));
        // Leaving cuts the video short; its wait then ends nothing, neither the hover nor a second play.
        Engine.Run(1);
        Mouse(Away);
        Mouse(Centre);
        // With the first play cut short and the wall pointed at again, 3.2 s later it still glows,
        // the light stays on and the sun is idle.
        Engine.Run(3.2f);
        Assert.True(s.renderer.material.mainTexture == Glow && light.active && !sun.isPlaying);
        // On a second play the movie still shows after 3 s; 1.2 s later Base returns, the sun's
        // brightening clip plays and the light goes off.
        Scene.ClickCentre();
        Engine.Run(3);
        Assert.True(s.renderer.material.mainTexture == Movie && light.active);
        Engine.Run(1.2f);
        Assert.True(s.renderer.material.mainTexture == Base && sun.IsPlaying("SUN_Aumenta_LAB01") && !light.active);
    }

    [Fact]
    public void ObjVideoWall_ClickPlays_VideoRunsOnAfterLeaving_ThenBaseTextureReturns()
    {
        Engine.Reset();
        var s = Wall<PlayTextureObjVideoMuroClaro>();
        var v = Screen();
        s.ObjectToPlayVideo = v; s.MovieTextureToPlay = Movie; s.TexturaVideoBase = Base; s.TexturaOverGlow = Glow;
        s.AudioClipToPlay = Sound; s.ListSounds = new[] { new AudioClip("cue", 1) };
        s.gameObject.active = true;
        Mouse(Centre);
        Assert.True(v.renderer.material.mainTexture == Glow && s.audio.isPlaying);
        Scene.ClickCentre();
        // Leaving right after the click does not stop this script's video: it still shows at 2 s,
        // and Base returns by 4 s.
        Mouse(Away);
        Assert.True(v.renderer.material.mainTexture == Movie && Movie.isPlaying && v.audio.isPlaying && v.audio.clip == Sound);
        Engine.Run(2);
        Assert.Same(Movie, v.renderer.material.mainTexture);
        Engine.Run(2);
        Assert.Same(Base, v.renderer.material.mainTexture);
        // With no hover sounds, pointing at it and away is quiet.
        s.ListSounds = new AudioClip[0];
        Mouse(Centre);
        Mouse(Away);
        // An empty cue list must produce no recorded errors.
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void MOverWall_PlaysWhilePointedAtWithinReach()
    {
        Engine.Reset();
        // At 20 units the wall is out of reach and pointing plays nothing; moved to 5 units, the
        // same pointing plays it.
        var s = Wall<ObjetcVideoTextures_MOver>(20);
        var v = Screen();
        s.ObjectInterToPlay = v; s.MovieTextureToPlay = Movie; s.TexturaVideoBase = Base; s.AudioVideoToPlay = Sound;
        s.gameObject.active = true;
        Mouse(Centre);
        Assert.False(Movie.isPlaying);
        Mouse(Away);
        s.transform.position = new Vector3(0, 0, 5);
        Mouse(Centre);
        Assert.True(v.renderer.material.mainTexture == Movie && Movie.isPlaying && v.audio.isPlaying);
        Mouse(Away);
        Assert.True(v.renderer.material.mainTexture == Base && !v.audio.isPlaying);
        // Pointed at again, it plays for the video's length, not ended by an earlier pointing's wait.
        Mouse(Centre);
        Engine.Run(2);
        Mouse(Away);
        Mouse(Centre);
        // Two seconds into the first pointing, a leave and a new pointing follow; 2.5 s later it
        // still plays, and 2 s after that it stops.
        Engine.Run(2.5f);
        Assert.True(v.renderer.material.mainTexture == Movie && v.audio.isPlaying);
        Engine.Run(2);
        Assert.True(v.renderer.material.mainTexture == Base && !v.audio.isPlaying);
    }

    [Fact]
    public void PlayStopRender_LeftClickTogglesPause_RightClickRestarts_OnlyWithinOneUnit()
    {
        Engine.Reset();
        var s = Wall<Play_Stop_Render>(3);
        s.renderer.material.mainTexture = Movie;
        s.ObjectToPlay = s.gameObject;
        s.gameObject.active = true;
        // At 3 units a click does nothing; at 1 unit a left click starts looping play, the next
        // pauses it, and holding the right button for one frame plays it again.
        Scene.ClickCentre();
        Assert.False(Movie.isPlaying);
        s.transform.position = new Vector3(0, 0, 1);
        Scene.ClickCentre();
        Assert.True(Movie.isPlaying && Movie.loop);
        Scene.ClickCentre();
        Assert.False(Movie.isPlaying);
        Input.SetMouseButton(1, true); Engine.Step();
        Assert.True(Movie.isPlaying);
    }
}
