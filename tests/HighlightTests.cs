/*
 * Each test resets the engine and builds one object through Thing. It sets the object's fields,
 * activates it, and moves the pointer between Centre and Away, stepping once per move. After each
 * move or click the assertions read the renderer's material and colour, the audio source, and the
 * emitter, lights, pointer and objects the script controls. The cursor field is reassigned by
 * every Thing call and read only in the first test, to check the over shape.
 */
using UnityEngine;
using Xunit;

// Highlight objects: pointing highlights (colour, material, light, pointer, cursor); clicking starts a sound or action.
public class HighlightTests
{
    /// <summary>
    /// Centre is the middle of a 1024 by 768 screen, on the camera's axis, so it points at the
    /// object at depth 5; Away is the corner.
    /// </summary>
    static readonly Vector3 Centre = new Vector3(512, 384, 0), Away = Vector3.zero;

    static CustomCursor cursor;

    /// <summary>
    /// The step after the move lets the scripts react to the new pointer position.
    /// </summary>
    static void Mouse(Vector3 p) { Input.mousePosition = p; Engine.Step(); }

    // Camera at the origin, a cursor, an inactive object at (0,0,5) with the script T.
    static T Thing<T>() where T : Component
    {
        Scene.MainCamera(Vector3.zero);
        cursor = Scene.Cursor();
        return Scene.Inactive("Obra", new Vector3(0, 0, 5), typeof(BoxCollider), typeof(Renderer), typeof(AudioSource), typeof(T)).GetComponent<T>();
    }

    [Fact]
    public void PointingLightsTheObjectAndPointer_ClickPlaysItsSoundAndAnimation()
    {
        Engine.Reset();
        var h = Thing<HighlightObject>();
        var mesh = new GameObject("SetaMesh");
        mesh.transform.parent = new GameObject("Seta").transform;
        var pointer = mesh.AddComponent<SkinnedMeshRenderer>();
        // The chained assignment stores the new Light as PointerLights.Light1 and keeps it in
        // light for the checks.
        var light = mesh.AddComponent<PointerLights>().Light1 = mesh.AddComponent<Light>();
        var anim = new GameObject("Anim").AddComponent<Animation>(); anim.AddClip(new AnimationClip("gira", 2), "Gira");
        h.highlightableObject = h.gameObject; h.thePointer = mesh.transform.parent.gameObject; h.useCustomCursor = true;
        // The check after pointing expects four times this colour: (0.2, 0.1, 0.05) becomes (0.8,
        // 0.4, 0.2).
        h.highlightColor = new Color(0.2f, 0.1f, 0.05f);
        h.soundMouseOver = new AudioClip("hum", 2); h.soundMouseClick = new AudioClip("click", 1);
        h.animationObject = anim.gameObject; h.animationName = "Gira";
        h.gameObject.active = true;
        Engine.Step();
        // Before any pointing, the pointer renderer and its light are off.
        Assert.False(pointer.enabled || light.enabled);
        Mouse(Centre);
        Assert.Equal(new Color(0.8f, 0.4f, 0.2f), h.renderer.material.color);
        Assert.True(pointer.enabled && light.enabled && h.audio.isPlaying);
        Assert.Same(cursor.overCursor, cursor.guiTexture.texture);
        // The click swaps in the click clip, starts the named animation and turns off the pointer,
        // the light and the tint.
        Scene.ClickCentre();
        Assert.True(h.audio.isPlaying && h.audio.clip == h.soundMouseClick && anim.IsPlaying("Gira"));
        Assert.False(pointer.enabled || light.enabled || h.renderer.material.color != Color.white);
        // Leaving and pointing again after a click must not tint again, so the colour stays white.
        Mouse(Away); Mouse(Centre);
        Assert.Equal(Color.white, h.renderer.material.color);
    }

    [Fact]
    public void GlowMaterial_SwappedWhilePointing_KeptAfterClick_ParticlesStop()
    {
        Engine.Reset();
        var h = Thing<HighlightObject>();
        var sparks = h.gameObject.AddComponent<ParticleEmitter>();
        // stayHighlightedAfterClick should keep the glow material in place once the object is
        // clicked.
        h.highlightableObject = h.gameObject; h.glowMaterial = new Material(); h.stayHighlightedAfterClick = true;
        h.soundMouseOver = new AudioClip("hum", 2);
        h.gameObject.active = true;
        var original = h.renderer.material;
        Mouse(Centre);
        // While pointed, the glow replaces the material and the particles emit; leaving restores
        // the same original material object and stops the particles and the sound.
        Assert.True(h.renderer.material == h.glowMaterial && sparks.emit);
        Mouse(Away);
        Assert.Same(original, h.renderer.material);
        Assert.False(sparks.emit || h.audio.isPlaying);
        Mouse(Centre);
        Scene.ClickCentre();
        // After a click, leaving keeps the glow but still stops the particles and the sound.
        Mouse(Away);
        Assert.Same(h.glowMaterial, h.renderer.material);
        Assert.False(sparks.emit || h.audio.isPlaying);
    }

    [Fact]
    public void Memorial_GlowsAndPlaysAnySoundOfItsList_LeavingRestores()
    {
        Engine.Reset();
        var m = Thing<IndicadorMemorial>();
        m.IteractivObject = m.gameObject; m.MaterialBase = new Material(); m.MaterialOverGlow = new Material();
        m.ListSounds = new[] { new AudioClip("a", 1), new AudioClip("b", 1) };
        m.gameObject.active = true;
        // Seed 3 makes the picks repeatable. The loop hovers up to 40 times until the second clip
        // is picked, checking glow and sound on every enter and base material and silence on every
        // leave.
        Random.seed = 3;
        bool second = false;
        for (int i = 0; i < 40 && !second; i++)
        {
            Mouse(Centre);
            Assert.True(m.renderer.material == m.MaterialOverGlow && m.audio.isPlaying);
            second = m.audio.clip == m.ListSounds[1];
            Mouse(Away);
            Assert.True(m.renderer.material == m.MaterialBase && !m.audio.isPlaying);
        }
        Assert.True(second, "the second sound is never chosen");
    }

    [Fact]
    public void SphereObject_ClickRevealsTheSphere_ThenPointingNoLongerGlows()
    {
        Engine.Reset();
        var s = Thing<ObjetoInterativoEsfera>();
        s.IteractivObject = s.gameObject; s.MaterialBase = new Material(); s.MaterialOverGlowInicial = new Material();
        s.ListSounds = new[] { new AudioClip("a", 5) }; s.MostraEsfera = new GameObject("Esfera");
        s.gameObject.active = true;
        Mouse(Centre);
        // Before any click the sphere object stays hidden while the object glows and plays its
        // sound.
        Assert.True(s.renderer.material == s.MaterialOverGlowInicial && s.audio.isPlaying && !s.MostraEsfera.active);
        Scene.ClickCentre();
        Assert.True(s.MostraEsfera.active && !s.audio.isPlaying);
        // Once the sphere is revealed, pointing again plays no sound.
        Mouse(Away); Mouse(Centre);
        Assert.False(s.audio.isPlaying);
    }

    [Fact]
    public void TextureLightAndSpot_WhilePointed_ClickDisablesTheNamedComponent()
    {
        Engine.Reset();
        var tex = Thing<OnMouseEnter_TextureObjetc>();
        var go = tex.gameObject;
        var lamp = go.AddComponent<Light>();
        // NomeComponente names the component the click disables, here the Light added above.
        tex.highlightableObject = go; tex.glowMaterial = new Material(); tex.NomeComponente = "Light";
        GameObject luz = new GameObject("Luz"), child = new GameObject("Filho"), spot = new GameObject("Spot");
        child.transform.parent = luz.transform;
        // Luz with its child, and Spot, start hidden. Pointing shows all three through
        // OnMouseEnter_LightObject and SpotLight_MOver, and leaving hides them again.
        luz.SetActiveRecursively(false); spot.active = false;
        go.AddComponent<OnMouseEnter_LightObject>().LuzActive = luz;
        var s = go.AddComponent<SpotLight_MOver>(); s.ObjectMuroToPlay = go; s.LuzActive = spot;
        go.active = true;
        var original = go.renderer.material;
        Mouse(Centre);
        Assert.Same(tex.glowMaterial, go.renderer.material);
        Assert.True(luz.active && child.active && spot.active);
        Scene.ClickCentre();
        Assert.False(lamp.enabled);
        Mouse(Away);
        Assert.Same(original, go.renderer.material);
        Assert.False(luz.active || child.active || spot.active);
    }
}
