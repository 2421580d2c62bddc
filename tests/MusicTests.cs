/*
 * Tests MusicTrigger, MusicTriggerRandom and audio_PlayPause. A Player-tagged box is moved in and
 * out of a 4-unit trigger zone at the origin, and the tests watch the volume and play state of the
 * zone's source and of a MainTheme source. Zone<T> rebuilds the scene for each test and keeps the
 * theme and the player in static fields for Walk to use. Fades are checked after 2.1 s, so they
 * must finish within that time.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>Music zones.</summary>
public class MusicTests
{
    static AudioSource theme;
    static GameObject player;

    static AudioSource Zone<T>() where T : Component
    {
        Engine.Reset();
        theme = new GameObject("MainTheme").AddComponent<MusicTrigger>().audio;
        theme.clip = new AudioClip("theme", 100);
        // The theme is already playing at full volume before the zone is built.
        theme.Play();
        player = new GameObject("Player");
        player.tag = "Player";
        // x = 10 puts the player well outside the zone, whose 4-unit box spans -2 to 2.
        player.transform.position = new Vector3(10, 0, 0);
        player.AddComponent<BoxCollider>();
        var zone = new GameObject("Zone");
        zone.AddComponent<BoxCollider>().size = new Vector3(4, 4, 4);
        zone.collider.isTrigger = true;
        zone.AddComponent<T>();
        zone.audio.clip = new AudioClip("zone", 100);
        return zone.audio;
    }

    /// <summary>
    /// Moves the player and steps one frame so the trigger enter or exit is processed at once.
    /// </summary>
    static void Walk(float x) { player.transform.position = new Vector3(x, 0, 0); Engine.Step(); }

    [Fact]
    public void EnteringFadesTheZoneMusicInAndTheThemeOutLeavingReverses()
    {
        var zone = Zone<MusicTrigger>();
        Walk(0);
        Assert.True(zone.isPlaying);
        Engine.Run(2.1f);
        Assert.Equal(1, zone.volume);
        // After entering, the zone reaches full volume while the theme fades to 0 and stops.
        Assert.Equal(0, theme.volume);
        Assert.False(theme.isPlaying);
        Walk(10);
        Engine.Run(2.1f);
        Assert.False(zone.isPlaying);
        Assert.True(theme.isPlaying);
        Assert.Equal(1, theme.volume);
    }

    [Fact]
    public void OnlyThePlayerCountsAndReenteringCancelsTheFadeOut()
    {
        var zone = Zone<MusicTrigger>();
        // A player that is not tagged Player walks in, and the zone music must not start.
        player.tag = "Untagged";
        Walk(0);
        Assert.False(zone.isPlaying);
        Walk(10);
        player.tag = "Player";
        Walk(0);
        Engine.Run(0.5f);
        Walk(10);
        Engine.Run(0.5f);
        // Leaving after half a second and coming back after another half second lands inside the
        // fade-out. The zone must end up playing at full volume, so re-entering cancels the fade.
        Walk(0);
        Engine.Run(3);
        Assert.True(zone.isPlaying);
        Assert.Equal(1, zone.volume);
    }

    [Fact]
    public void RandomZonePlaysATrackFromItsList()
    {
        var zone = Zone<MusicTriggerRandom>();
        // A fixed seed makes the eight picks repeatable, and the test needs at least two distinct
        // clips among them.
        Random.seed = 3;
        var tracks = new[] { new AudioClip("a", 100), new AudioClip("b", 100), new AudioClip("c", 100) };
        zone.GetComponent<MusicTriggerRandom>().ListSounds = tracks;
        var seen = new HashSet<AudioClip>();
        for (int i = 0; i < 8; i++)
        {
            Walk(0);
            Assert.True(zone.isPlaying);
            seen.Add(zone.clip);
            Walk(10);
            Engine.Run(2.1f);
            Assert.False(zone.isPlaying);
        }
        Assert.Subset(new HashSet<AudioClip>(tracks), seen);
        Assert.True(seen.Count > 1);
        // After the last exit the theme is back at full volume.
        Assert.Equal(1, theme.volume);

        // Someone else walking in and out leaves the playing track alone.
        Walk(0);
        AudioClip track = zone.clip;
        var stranger = new GameObject("Stranger");
        stranger.AddComponent<BoxCollider>();
        // The stranger has no Player tag and alternates between x 0 and x 10 each frame, entering
        // and leaving several times.
        for (int i = 0; i < 8; i++) { stranger.transform.position = new Vector3(i % 2 * 10, 0, 0); Engine.Step(); }
        Assert.Same(track, zone.clip);
    }

    [Fact]
    public void MusicPlaysLoopingFromTheStart()
    {
        Engine.Reset();
        var music = new GameObject("Musica").AddComponent<AudioSource>();
        music.clip = new AudioClip("m", 1);
        // audio_PlayPause sits on a separate object and only holds a reference to Musica. Within 3
        // s the music must be playing and looping.
        new GameObject("Player").AddComponent<audio_PlayPause>().Musica = music.gameObject;
        Engine.Run(3);
        Assert.True(music.isPlaying);
        Assert.True(music.loop);
    }
}
