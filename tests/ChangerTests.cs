/*
 * Each test drives one changer component on a target in front of a main camera at the origin. It
 * then checks what the target's TextMesh, material or AudioSource shows after clicks, pointer
 * moves or elapsed time. Every target comes from Target, which calls Engine.Reset before creating
 * anything, so each test starts from that reset. Pointer input comes from Scene.ClickCentre, or
 * from setting Input.mousePosition and then calling Engine.Step.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>Changers: texts, textures and sounds in order or at random.</summary>
public class ChangerTests
{
    /// <summary>
    /// Puts a box-collided, rendered object on the camera's axis at depth z; the default 5 counts
    /// as near, and the sound test uses 15 as a far case.
    /// </summary>
    static GameObject Target(float z = 5)
    {
        Engine.Reset();
        Scene.MainCamera(Vector3.zero);
        var go = new GameObject("Target");
        go.transform.position = new Vector3(0, 0, z);
        go.AddComponent<BoxCollider>();
        go.AddComponent<Renderer>();
        return go;
    }

    [Fact]
    public void ClickingTheTextCyclesItsListInOrder()
    {
        var t = Target().AddComponent<TextChanger>();
        t.List = new[] { "a", "b", "c" };
        t.sizeZFontConstant = 1;
        t.onMouseClickDown = true;
        string shown = "";
        // Four clicks over a three-item list concatenate to "abca", so the index advances once per
        // click and wraps from the last item back to the first.
        for (int i = 0; i < 4; i++) { Scene.ClickCentre(); shown += t.GetComponent<TextMesh>().text; }
        Assert.Equal("abca", shown);
    }

    [Fact]
    public void TextChangesOnlyOnItsChosenEventAndRandomPicksFromTheList()
    {
        var t = Target().AddComponent<TextChanger>();
        t.List = new[] { "a", "b" };
        t.sizeZFontConstant = 3;
        // The chained assignment sets both flags: the text changes only when the pointer leaves,
        // and the pick is random.
        t.onMouseExit = t.PlayRandom = true;
        Scene.ClickCentre();
        Assert.Equal("", t.GetComponent<TextMesh>().text);
        // Moving the pointer to the corner and stepping once takes it off the target, which fires
        // the exit change.
        Input.mousePosition = Vector3.zero;
        Engine.Step();
        Assert.Contains(t.GetComponent<TextMesh>().text, t.List);
        Assert.Equal(3, t.GetComponent<BoxCollider>().size.z);
    }

    [Fact]
    public void TexturesFollowElapsedTimeInOrderAndWrap()
    {
        var go = Target();
        var tex = new Texture[] { new Texture2D(1, 1), new Texture2D(1, 1), new Texture2D(1, 1) };
        var c = go.AddComponent<TextureListChangerInOrder>();
        c.textures = tex;
        c.changeInterval = 0.5f;
        // Sampling at 0.3, 0.8, 1.3 and 1.8 s puts each check mid-interval for an interval of 0.5,
        // so indices 0, 1 and 2 are expected, then 0 again after the wrap.
        Engine.Run(0.3f);
        foreach (int i in new[] { 0, 1, 2, 0 })
        {
            Assert.Same(tex[i], go.renderer.material.mainTexture);
            Engine.Run(0.5f);
        }
    }

    [Fact]
    public void RandomTextureChangesOncePerInterval()
    {
        var go = Target();
        // A fixed seed makes the random picks repeatable.
        Random.seed = 1;
        var c = go.AddComponent<TextureListChangerRandom>();
        c.textures = new Texture[] { new Texture2D(1, 1), new Texture2D(1, 1) };
        c.changeInterval = 1;
        Engine.Step();
        var first = go.renderer.material.mainTexture;
        // None of these 45 frames may change the texture, so the random pick does not happen on
        // every frame.
        for (int i = 0; i < 45; i++) { Engine.Step(); Assert.Same(first, go.renderer.material.mainTexture); }
        var seen = new HashSet<Texture>();
        // Between them, ten one-second runs must show both textures.
        for (int i = 0; i < 10; i++) { Engine.Run(1); seen.Add(go.renderer.material.mainTexture); }
        Assert.Equal(2, seen.Count);
    }

    [Fact]
    public void ClickPlaysOneRandomClipAndClicksWhileItPlaysAreDropped()
    {
        var go = Target();
        var s = go.AddComponent<PlaySoundEventsRandom>();
        var clips = new[] { new AudioClip("x", 1), new AudioClip("y", 1) };
        s.ListSounds = clips;
        s.ObjectToPlay = go;
        Scene.ClickCentre();
        Assert.True(go.audio.isPlaying);
        Assert.Contains(go.audio.clip, clips);
        Engine.Run(0.5f);
        // This click comes 0.5 s into a 1 s clip. If it restarted playback, the source would still
        // be playing at 1 s, so the false check shows the click was dropped.
        Scene.ClickCentre();
        Engine.Run(0.5f);
        Assert.False(go.audio.isPlaying);
        Scene.ClickCentre();
        Assert.True(go.audio.isPlaying);
    }

    [Fact]
    public void SoundIgnoresFarClicksAndClicksWhenOffAndPlaysOnHoverWhenChosen()
    {
        // At depth 15 the click is too far away to play anything.
        var go = Target(15);
        var s = go.AddComponent<PlaySoundEventsRandom>();
        s.ListSounds = new[] { new AudioClip("x", 1) };
        s.ObjectToPlay = go;
        Scene.ClickCentre();
        Assert.False(go.audio.isPlaying);
        go.transform.position = new Vector3(0, 0, 5);
        s.onMouseClickDown = false;
        Scene.ClickCentre();
        Assert.False(go.audio.isPlaying);
        // The pointer is moved off first, so the next centre click brings it back onto the object;
        // with onMouseEnter set, that hover alone starts the sound while click playback is off.
        Input.mousePosition = Vector3.zero;
        Engine.Step();
        s.onMouseEnter = true;
        Scene.ClickCentre();
        Assert.True(go.audio.isPlaying);
    }
}
