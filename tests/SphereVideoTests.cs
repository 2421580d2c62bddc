/*
 * Checks the sphere video puzzle. The EsfCorte_Controle sphere plays first. Each
 * Objetc_EsfCorteVideoTextures sphere plays only in its turn, shown by the PlayerPrefs counter
 * VideoControle. After the awaited number of videos, FinalEsferaCorte animates, opens the walls
 * and destroys its objects. Spheres sit 10 units in front of a camera at the origin and are
 * clicked through mouse positions computed from their x. A sphere counts as playing only when its
 * screen shows a playing MovieTexture and the screen's audio is also playing.
 */
using System;
using UnityEngine;
using Xunit;

// Sphere-cut videos: watched in order (EsfCorte_Controle first, then NumeroVideo 2, 3...), then the final sequence.
public class SphereVideoTests
{
    /// <summary>
    /// The textures are shared so the asserts can check by reference which texture a screen shows.
    /// </summary>
    static readonly Texture Base = new Texture2D(4, 4), Glow = new Texture2D(4, 4);

    // Points at the sphere at (x,0,10), seen from the camera at the origin, and clicks it.
    static void Click(float x)
    {
        // x divided by 10 and by 0.7698 is scaled by 512 from a centre of 512. For x = 3 that
        // gives about 711.5, and x = 0 gives 512.
        Input.mousePosition = new Vector3(512 + x / 10 / 0.7698f * 512, 384, 0);
        // The extra step lets the hover register before the click.
        Engine.Step();
        Scene.Click();
    }

    static bool Playing(GameObject s) => s.renderer.material.mainTexture is MovieTexture m && m.isPlaying && s.audio.isPlaying;

    static GameObject Anim(string name, float length, params string[] clips)
    {
        var a = new GameObject(name).AddComponent<Animation>();
        foreach (var c in clips) a.AddClip(new AnimationClip(c, length), c);
        return a.gameObject;
    }

    // A sphere at (x,0,10) that plays its own 3 s video on a screen of the same name; n = 0 makes it the
    // EsfCorte_Controle one. Returns the screen.
    static GameObject Sphere(float x, int n = 0)
    {
        // n = 0 picks the controller sphere, and any other n picks a numbered one.
        Type t = n == 0 ? typeof(EsfCorte_Controle) : typeof(Objetc_EsfCorteVideoTextures);
        var go = Scene.Inactive("Esfera" + x, new Vector3(x, 0, 10), typeof(BoxCollider), typeof(Renderer), typeof(AudioSource), t);
        var screen = new GameObject(go.name);
        screen.AddComponent<Renderer>();
        screen.AddComponent<AudioSource>();
        // dynamic lets the same field assignments serve both component types, which share these
        // field names.
        dynamic s = go.GetComponent(t);
        s.ObjectInteract = go; s.ObjectMovieToPlay = screen; s.TexturaVideoBase = Base; s.TexturaOverGlow = Glow;
        s.ListSounds = new AudioClip[0];
        s.MovieTextureToPlay = new MovieTexture("video", 3); s.AudioVideoToPlay = new AudioClip("som", 3);
        if (n > 0) s.NumeroVideo = n;
        else { s.ObjetoAAnimar = Anim("Tampa", 1, "Abre"); s.Animacao = "Abre"; }
        go.active = true;
        return screen;
    }

    static void Room() { Scene.MainCamera(Vector3.zero); Scene.Cursor(); }

    [Fact]
    public void SpheresWatchedInOrder_AdvanceTheCounter_ThenTheFinalSequenceRuns()
    {
        Engine.Reset();
        Room();
        GameObject first = Sphere(0), second = Sphere(3, 2);
        var fin = new GameObject("Final").AddComponent<FinalEsferaCorte>();
        fin.ObjetoEsferaCorte = Anim("Corte", 1, "Um", "Dois"); fin.AnimacaoUm = "Um"; fin.AnimacaoDois = "Dois";
        fin.DestruirScriptObjeto = new GameObject("Danca"); fin.DestruirScriptObjeto.AddComponent<ObjetoDanca>();
        var walls = new[] { Anim("Muro1", 2, "Abre"), Anim("Muro2", 2, "Abre"), Anim("Muro3", 2, "Abre") };
        fin.MuroAbre_01 = walls[0]; fin.MuroAbre_02 = walls[1]; fin.MuroAbre_03 = walls[2];
        fin.Muro_01Animacao = fin.Muro_02Animacao = fin.Muro_03Animacao = "Abre";
        fin.MostraEsfera = new GameObject("Mostra"); fin.MostraEsfera.active = false;
        fin.EsferaCorteDestruir = new GameObject("EsferaCorte");
        fin.DestruirLuz01Esfera = new GameObject("Luz1"); fin.DestruirLuz02Esfera = new GameObject("Luz2");
        fin.EsperaPorNumVideos = 2;
        Engine.Step();

        Click(0);
        Assert.True(Playing(first));
        Engine.Run(4.1f);
        // After the 3 s video plus about 1 s, the screen is back to Base, VideoControle is 2 and
        // the final sphere is still hidden.
        Assert.True(first.renderer.material.mainTexture == Base && PlayerPrefs.GetInt("VideoControle") == 2 && !fin.MostraEsfera.active);

        Click(3);
        Assert.True(Playing(second));
        Engine.Run(3.1f);
        // The second video raises the counter to 3, which matches EsperaPorNumVideos = 2 being
        // reached and starts the first cut animation.
        Assert.Equal(3, PlayerPrefs.GetInt("VideoControle"));
        Assert.True(fin.ObjetoEsferaCorte.animation.IsPlaying("Um"));
        Engine.Run(2.1f);
        // About 2 s later MostraEsfera appears and all three walls are opening.
        Assert.True(fin.MostraEsfera.active);
        Assert.All(walls, w => Assert.True(w.animation.IsPlaying("Abre")));
        Engine.Run(2.1f);
        // A destroyed UnityEngine.Object converts to false, so the walls, lights and cut sphere
        // are gone about 2 s after the walls open.
        Assert.All(walls, w => Assert.False(w));
        Assert.False(fin.EsferaCorteDestruir || fin.DestruirLuz01Esfera || fin.DestruirLuz02Esfera);
        Assert.Null(fin.DestruirScriptObjeto.GetComponent<ObjetoDanca>());
    }

    [Fact]
    public void SpheresOutOfOrder_OrAlreadySeen_DoNotPlay()
    {
        Engine.Reset();
        Room();
        GameObject first = Sphere(0), second = Sphere(3, 2), third = Sphere(-3, 3);
        Engine.Step();
        // Clicking sphere 2 before the controller sphere does nothing.
        Click(3);
        Assert.False(Playing(second));
        Click(0);
        Assert.True(Playing(first));
        Engine.Run(4.1f);
        // With the counter at 2, sphere 3 is out of order. The controller sphere, already seen,
        // does not replay, and the counter stays at 2.
        Click(-3);
        Assert.False(Playing(third));
        Click(0);
        Assert.False(Playing(first));
        Assert.Equal(2, PlayerPrefs.GetInt("VideoControle"));
    }
}
