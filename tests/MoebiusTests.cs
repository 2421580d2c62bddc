/*
 * Three xUnit scenarios drive TopMoebius_A, HyperbolidTrigger and AtivarMuro through the shared
 * Engine and Scene helpers, and each one begins with Engine.Reset. Objects are built inactive,
 * their fields are filled, and only then are they activated, so each component starts with a
 * complete configuration. Time moves forward with Engine.Step for one frame and Engine.Run for a
 * span of seconds. The asserts fix the order and timing of sounds, material swaps, animations and
 * destruction.
 */
using UnityEngine;
using Xunit;

// The Moebius top spins, animates and opens the wall on a click; the hyperboloid trigger sounds.
public class MoebiusTests
{
    [Fact]
    public void ClickedTopSpinsAnimatesOpensTheWallAndIsDestroyed()
    {
        Engine.Reset();
        Scene.MainCamera(new Vector3(0, 0, -5));
        Scene.Cursor();
        // The object is built inactive so TopMoebius_A does not start before IteractivObject, the
        // materials, the sounds and the animated targets are assigned on the following lines.
        var topo = Scene.Inactive("Topo", Vector3.zero, typeof(BoxCollider), typeof(Renderer), typeof(TopMoebius_A), typeof(RotateObject_Y));
        var spin = topo.GetComponent<RotateObject_Y>();
        // The spin component starts disabled, and the later assert on spin.enabled shows that the
        // click is what turns it on.
        spin.enabled = false;
        var top = topo.GetComponent<TopMoebius_A>();
        top.IteractivObject = topo;
        top.MaterialBase = new Material();
        top.MaterialOverGlow = new Material();
        top.ListSounds = new[] { new AudioClip("ping", 2) };
        // Scene.Animated gives a 3 s idle clip and a 1 s clip under the given name, so "topos"
        // runs for one second once it is played.
        top.AnimaTopos = Scene.Animated("Topos", "topos");
        top.ToposAnimacao = "topos";
        var wall = top.MuroAbre_01 = Scene.Animated("Muro", "abre");
        top.Muro_01Animacao = "abre";
        topo.active = true;

        // Hovering over the centre, where the camera at z -5 looks at the box at the origin, is
        // enough to trigger the hover response. One frame later the sound plays and the glow
        // material is shown, without any click.
        Input.mousePosition = new Vector3(Screen.width / 2, Screen.height / 2, 0);
        Engine.Step();
        Assert.True(topo.audio.isPlaying);
        Assert.Same(top.MaterialOverGlow, topo.renderer.material);

        Scene.ClickCentre();
        Engine.Run(1);
        Assert.True(spin.enabled);
        // After one second of spinning, the y angle must lie between 45 and 135 degrees.
        Assert.InRange(topo.transform.eulerAngles.y, 45, 135);
        // Timeline after the click: the top animation plays by about 3.5 s, the wall opens by
        // about 4.5 s, and both objects are destroyed by about 5.5 s.
        Engine.Run(2.5f);
        Assert.True(top.AnimaTopos.animation.IsPlaying("topos"));
        Engine.Run(1);
        Assert.True(wall.animation.IsPlaying("abre"));
        Engine.Run(1);
        // UnityEngine.Object overloads ==, so a destroyed object compares equal to null.
        Assert.True(wall == null && topo == null);
    }

    [Fact]
    public void HyperboloidTriggerSoundsWhenEntered()
    {
        Engine.Reset();
        var trigger = Scene.Inactive("Trigger", Vector3.zero, typeof(BoxCollider), typeof(HyperbolidTrigger));
        trigger.collider.isTrigger = true;
        var h = trigger.GetComponent<HyperbolidTrigger>();
        h.ListSounds = new[] { new AudioClip("boom", 3) };
        h.ObjetoHyperbolid = Scene.Animated("Hyperbolid", "gira");
        h.ObjetoHyperbolid.AddComponent<Renderer>();
        h.MaterialHyperbolidGlowFinal = new Material();
        h.AnimacaoObjetoHyperbolid = "gira";
        h.MuroHyperbolid = Scene.Animated("Muro", "abre");
        h.AnimacaoMuroHyperbolid = "abre";
        h.BoxCollidor = Scene.Animated("Caixa", "desce");
        h.AnimacaoBoxCollidor = "desce";
        var sphere = h.EsferaColisao = new GameObject("Esfera");
        sphere.AddComponent<BoxCollider>();
        // The sphere starts 5 units away along z, outside the trigger box, so half a second passes
        // with no sound.
        sphere.transform.position = new Vector3(0, 0, 5);
        trigger.active = true;

        Engine.Run(0.5f);
        Assert.False(trigger.audio.isPlaying);
        // Moving the sphere onto the trigger fires entry within one frame: the sound plays and the
        // hyperboloid takes the final glow material.
        sphere.transform.position = Vector3.zero;
        Engine.Step();
        Assert.True(trigger.audio.isPlaying);
        Assert.Same(h.MaterialHyperbolidGlowFinal, h.ObjetoHyperbolid.renderer.material);
        // Within about 1.1 s the sphere is destroyed and the wall opening animation is playing.
        Engine.Run(1.1f);
        Assert.True(sphere == null);
        Assert.True(h.MuroHyperbolid.animation.IsPlaying("abre"));
    }

    [Fact]
    public void WallFlagIsSetTwentySecondsAfterStart()
    {
        Engine.Reset();
        // The flag is preset to 1 to show that the component clears it on its first frame and sets
        // it again only later.
        PlayerPrefs.SetInt("Heidegger_09", 1);
        new GameObject("Muro").AddComponent<AtivarMuro>();
        Engine.Step();
        Assert.Equal(0, PlayerPrefs.GetInt("Heidegger_09"));
        Engine.Run(19.8f);
        // At 19.8 s the static play counter is still 0, and the extra 0.3 s crosses the 20 s mark.
        Assert.Equal(0, AtivarMuro.play);
        Engine.Run(0.3f);
        Assert.Equal(1, PlayerPrefs.GetInt("Heidegger_09"));
        Assert.Equal(1, AtivarMuro.play);
    }
}
