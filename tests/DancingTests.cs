/*
 * Each scene is built with its controller object inactive; the test wires the fields, activates
 * the object and advances time with Engine.Run. The samples then check the order of steps: the
 * opening animation, the video with the dancer floating, and the base texture with the closing
 * animation. The ObjetoDanca child starts disabled, so an enabled dancer shows that the sequence
 * turned it on. The silent variant is checked the same way through its wait, its playback and
 * Terminou.
 */
using UnityEngine;
using Xunit;

// The automatic video sequence and the animated plane make ObjetoDanca float.
public class DancingTests
{
    // A disabled ObjetoDanca on a child of parent, at (5, 5, 5).
    static ObjetoDanca Dancer(GameObject parent)
    {
        var go = new GameObject("Danca");
        go.transform.parent = parent.transform;
        go.transform.position = new Vector3(5, 5, 5);
        var danca = go.AddComponent<ObjetoDanca>();
        // The dancer is disabled so the tests can tell when the sequence enables it.
        danca.enabled = false;
        return danca;
    }

    [Fact]
    public void VideoSequenceOpensPlaysWithDancingAndCloses()
    {
        Engine.Reset();
        var screen = new GameObject("Tela");
        screen.AddComponent<Renderer>();
        screen.AddComponent<AudioSource>();
        // The controller is created inactive so that nothing in it runs before the fields below
        // are set and go.active turns it on.
        var go = Scene.Inactive("Controle", Vector3.zero, typeof(ObjetcVideoTextAutomatico_Controle));
        var c = go.GetComponent<ObjetcVideoTextAutomatico_Controle>();
        var movie = new MovieTexture("video", 2);
        var baseTexture = new Texture2D(4, 4);
        c.ObjectInterToPlay = screen;
        c.MovieTextureToPlay = movie;
        c.TexturaVideoBase = baseTexture;
        c.AudioVideoToPlay = new AudioClip("video", 2);
        // The checks sample at 1, 2 and 4 s. At 1 s the opening animation plays and the dancer is
        // off. At 2 s the movie and its audio play and the dancer is on. At 4 s the base texture
        // is back, the dancer is off and the closing animation plays.
        c.espera = 0.5f;
        c.ObjetoAAnimaInicial = Scene.Animated("Abre", "abre");
        c.AnimacaoInicial = "abre";
        c.ObjetoAAnimaFinal = Scene.Animated("Fecha", "fecha");
        c.AnimacaoFinal = "fecha";
        var danca = Dancer(go);
        go.active = true;

        Engine.Run(1);
        Assert.True(c.ObjetoAAnimaInicial.animation.IsPlaying("abre"));
        Assert.False(danca.enabled);
        Engine.Run(1);
        Assert.True(danca.enabled);
        Assert.Same(movie, screen.renderer.material.mainTexture);
        Assert.True(movie.isPlaying && screen.audio.isPlaying);
        // The dancer must have left its start point, but by no more than 1.8.
        Assert.InRange(Vector3.Distance(danca.transform.position, new Vector3(5, 5, 5)), 1e-4f, 1.8f);
        Engine.Run(2);
        Assert.Same(baseTexture, screen.renderer.material.mainTexture);
        Assert.False(danca.enabled);
        Assert.True(c.ObjetoAAnimaFinal.animation.IsPlaying("fecha"));
    }

    [Fact]
    public void AnimatedPlaneThenFloatsWithinItsRange()
    {
        Engine.Reset();
        var go = Scene.Inactive("Plano", Vector3.zero, typeof(AnimaPlaneVd_A));
        var plane = go.GetComponent<AnimaPlaneVd_A>();
        plane.ObjetoAAnimar = Scene.Animated("Giro", "gira");
        plane.Animacao = "gira";
        var danca = Dancer(go);
        // The zero z range keeps the float in the x-y plane; each offset below is bounded by its
        // axis's range.
        danca.range = new Vector3(1, 2, 0);
        go.active = true;

        // At 0.5 s the plane's animation plays and the dancer waits; by 1.1 s the dancer floats.
        Engine.Run(0.5f);
        Assert.True(plane.ObjetoAAnimar.animation.IsPlaying("gira"));
        Assert.False(danca.enabled);
        Engine.Run(0.6f);
        Assert.True(danca.enabled);
        float moved = 0;
        for (int i = 0; i < 100; i++)
        {
            Engine.Step();
            Vector3 offset = danca.transform.position - new Vector3(5, 5, 5);
            Assert.True(Mathf.Abs(offset.x) <= 1 && Mathf.Abs(offset.y) <= 2 && offset.z == 0);
            moved = System.Math.Max(moved, offset.magnitude);
        }
        // The largest offset must exceed 0.05 over 100 steps, so the dancer really moves inside
        // its range.
        Assert.True(moved > 0.05f);
    }

    [Fact]
    public void SilentVideoPlaysAfterItsWaitThenShowsTheBase()
    {
        Engine.Reset();
        var screen = new GameObject("Tela");
        screen.AddComponent<Renderer>();
        screen.AddComponent<AudioSource>();
        var go = Scene.Inactive("Video", Vector3.zero, typeof(ObjetcVideoTextAutomatico_NoAudio));
        var v = go.GetComponent<ObjetcVideoTextAutomatico_NoAudio>();
        var movie = new MovieTexture("video", 2);
        v.ObjectToPlayVideo = screen;
        v.MovieTextureToPlay = movie;
        v.TexturaVideoBase = new Texture2D(4, 4);
        // With espera 1, the base texture still shows at 0.9 s, the movie plays at 1.1 s, and 2 s
        // later the movie has ended and the base is back.
        v.espera = 1;
        go.active = true;
        Engine.Run(0.9f);
        Assert.Same(v.TexturaVideoBase, screen.renderer.material.mainTexture);
        Engine.Run(0.2f);
        Assert.True(movie.isPlaying && v.Terminou() == false);
        Engine.Run(2);
        Assert.Same(v.TexturaVideoBase, screen.renderer.material.mainTexture);
        // No audio was set here, and the screen's source is expected silent once Terminou reports
        // the end.
        Assert.True(v.Terminou() && !screen.audio.isPlaying);
    }
}
