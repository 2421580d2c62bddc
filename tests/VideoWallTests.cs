using System;
using UnityEngine;
using Xunit;

// J6 video walls: pointing at or clicking a wall plays its movie texture and sound; leaving stops them.
public class VideoWallTests
{
    static readonly Vector3 Centre = new Vector3(512, 384, 0), Away = Vector3.zero;
    static readonly Texture Base = new Texture2D(4, 4), Glow = new Texture2D(4, 4);

    static void Mouse(Vector3 p) { Input.mousePosition = p; Engine.Step(); }

    /// <summary>Camera at the origin, a cursor, and an inactive wall at (0,0,z) carrying the script.</summary>
    static GameObject Wall(Type script, float z = 5)
    {
        Scene.MainCamera(Vector3.zero);
        Scene.Cursor();
        return Scene.Inactive("Muro", new Vector3(0, 0, z), typeof(BoxCollider), typeof(Renderer), typeof(AudioSource), script);
    }

    static AudioSource Music()
    {
        var music = new GameObject("Musica").AddComponent<AudioSource>();
        music.clip = new AudioClip("musica", 60); music.loop = true; music.Play();
        return music;
    }

    [Fact]
    public void ClaroWall_HoverCue_ClickPlaysVideo_LeavingStopsIt()
    {
        Engine.Reset();
        var wall = Wall(typeof(PlayTextureVideoMuroClaro));
        var s = wall.GetComponent<PlayTextureVideoMuroClaro>();
        var music = Music();
        var movie = new MovieTexture("video", 10);
        var cues = new[] { new AudioClip("cue0", 1), new AudioClip("cue1", 1) };
        s.ObjectMuroToPlay = wall; s.MovieTextureToPlay = movie; s.TexturaVideoBase = Base; s.TexturaOverGlow = Glow;
        s.AudioClipToPlay = new AudioClip("trilha", 10); s.ListSounds = cues; s.Musica = music.gameObject;
        wall.active = true;
        Engine.Step();
        Assert.Same(Base, wall.renderer.material.mainTexture);
        var cursor = UnityEngine.Object.FindObjectOfType(typeof(CustomCursor)) as CustomCursor;
        UnityEngine.Random.seed = 5;
        bool second = false;
        for (int i = 0; i < 40 && !second; i++)
        {
            Mouse(Centre);
            Assert.Same(Glow, wall.renderer.material.mainTexture);
            Assert.Same(cursor.overCursor, cursor.guiTexture.texture);
            Assert.True(wall.audio.isPlaying);
            second = wall.audio.clip == cues[1];
            Mouse(Away);
            Assert.Same(Base, wall.renderer.material.mainTexture);
        }
        Assert.True(second, "the second hover sound is never chosen");
        Mouse(Centre);
        Scene.ClickCentre();
        Assert.Same(movie, wall.renderer.material.mainTexture);
        Assert.True(movie.isPlaying);
        Assert.Same(s.AudioClipToPlay, wall.audio.clip);
        Engine.Run(1.1f);
        Assert.True(wall.audio.isPlaying);
        Assert.False(music.isPlaying);
        Mouse(Away);
        Assert.Same(Base, wall.renderer.material.mainTexture);
        Assert.False(wall.audio.isPlaying);
        Engine.Run(1.1f);
        Assert.True(music.isPlaying);
        Assert.Equal(1, music.volume, 3);
    }

    [Fact]
    public void EscuroWall_DimsTheSunWhilePlaying_AndRestoresItWhenTheVideoEnds()
    {
        Engine.Reset();
        var wall = Wall(typeof(PlayTextureVideoMuroEscuro));
        var s = wall.GetComponent<PlayTextureVideoMuroEscuro>();
        var light = new GameObject("Luz"); light.AddComponent<Light>(); light.active = false;
        var sun = new GameObject("Sol").AddComponent<Animation>();
        sun.AddClip(new AnimationClip("down", 1), "SUN_Diminui_LAB01");
        sun.AddClip(new AnimationClip("up", 1), "SUN_Aumenta_LAB01");
        var movie = new MovieTexture("video", 4);
        s.ObjectMuroToPlay = wall; s.MovieTextureToPlay = movie; s.TexturaVideoBase = Base; s.TexturaOverGlow = Glow;
        s.AudioClipToPlay = new AudioClip("trilha", 4); s.ListSounds = new AudioClip[0];
        s.LuzActive = light; s.SolAnimado = sun.gameObject; s.Musica = Music().gameObject;
        wall.active = true;
        Engine.Step();
        Mouse(Centre);
        Assert.True(light.active);
        Scene.ClickCentre();
        Assert.True(movie.isPlaying);
        Assert.True(wall.audio.isPlaying);
        Assert.True(sun.IsPlaying("SUN_Diminui_LAB01"));
        Engine.Run(4);
        Assert.Same(Base, wall.renderer.material.mainTexture);
        Assert.True(sun.IsPlaying("SUN_Aumenta_LAB01"));
        Assert.False(light.active);
    }

    [Fact]
    public void ObjVideoWall_ClickPlays_VideoRunsOnAfterLeaving_ThenBaseTextureReturns()
    {
        Engine.Reset();
        var wall = Wall(typeof(PlayTextureObjVideoMuroClaro));
        var s = wall.GetComponent<PlayTextureObjVideoMuroClaro>();
        var movie = new MovieTexture("video", 3);
        s.ObjectToPlayVideo = wall; s.MovieTextureToPlay = movie; s.TexturaVideoBase = Base; s.TexturaOverGlow = Glow;
        s.AudioClipToPlay = new AudioClip("trilha", 3); s.ListSounds = new[] { new AudioClip("cue", 1) };
        wall.active = true;
        Engine.Step();
        Mouse(Centre);
        Assert.Same(Glow, wall.renderer.material.mainTexture);
        Assert.True(wall.audio.isPlaying);
        Scene.ClickCentre();
        Mouse(Away);
        Assert.Same(movie, wall.renderer.material.mainTexture);
        Assert.True(movie.isPlaying);
        Assert.Same(s.AudioClipToPlay, wall.audio.clip);
        Assert.True(wall.audio.isPlaying);
        Engine.Run(3);
        Assert.Same(Base, wall.renderer.material.mainTexture);
    }

    [Fact]
    public void MOverWall_PlaysWhilePointedAtWithinReach()
    {
        Engine.Reset();
        var wall = Wall(typeof(ObjetcVideoTextures_MOver), 20);
        var s = wall.GetComponent<ObjetcVideoTextures_MOver>();
        var movie = new MovieTexture("video", 5);
        s.ObjectInterToPlay = wall; s.MovieTextureToPlay = movie; s.TexturaVideoBase = Base;
        s.AudioVideoToPlay = new AudioClip("trilha", 5);
        wall.active = true;
        Engine.Step();
        Mouse(Centre);
        Assert.False(movie.isPlaying);
        Mouse(Away);
        wall.transform.position = new Vector3(0, 0, 5);
        Mouse(Centre);
        Assert.Same(movie, wall.renderer.material.mainTexture);
        Assert.True(movie.isPlaying);
        Assert.True(wall.audio.isPlaying);
        Mouse(Away);
        Assert.Same(Base, wall.renderer.material.mainTexture);
        Assert.False(wall.audio.isPlaying);
    }

    [Fact]
    public void PlayStopRender_LeftClickTogglesPause_RightClickRestarts_OnlyWithinOneUnit()
    {
        Engine.Reset();
        var wall = Wall(typeof(Play_Stop_Render), 3);
        var movie = new MovieTexture("video", 10);
        wall.renderer.material.mainTexture = movie;
        wall.GetComponent<Play_Stop_Render>().ObjectToPlay = wall;
        wall.active = true;
        Scene.ClickCentre();
        Assert.False(movie.isPlaying);
        wall.transform.position = new Vector3(0, 0, 1);
        Scene.ClickCentre();
        Assert.True(movie.isPlaying && movie.loop);
        Scene.ClickCentre();
        Assert.False(movie.isPlaying);
        Input.SetMouseButton(1, true); Engine.Step(); Input.SetMouseButton(1, false);
        Assert.True(movie.isPlaying);
    }
}
