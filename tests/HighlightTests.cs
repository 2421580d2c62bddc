using System;
using UnityEngine;
using Xunit;

// J9 highlight objects: pointing highlights (colour, material, light, pointer, cursor); clicking starts a sound or action.
public class HighlightTests
{
    static readonly Vector3 Centre = new Vector3(512, 384, 0), Away = Vector3.zero;

    static void Mouse(Vector3 p) { Input.mousePosition = p; Engine.Step(); }

    /// <summary>Camera at the origin, a cursor, and an inactive object at (0,0,z) with the scripts.</summary>
    static GameObject Thing(float z, params Type[] scripts)
    {
        Scene.MainCamera(Vector3.zero);
        Scene.Cursor();
        var go = Scene.Inactive("Obra", new Vector3(0, 0, z), typeof(BoxCollider), typeof(Renderer), typeof(AudioSource));
        foreach (var t in scripts) go.AddComponent(t);
        return go;
    }

    [Fact]
    public void PointingLightsTheObjectAndPointer_ClickPlaysItsSoundAndAnimation()
    {
        Engine.Reset();
        var obj = Thing(5, typeof(HighlightObject));
        var pointer = new GameObject("Seta");
        var mesh = new GameObject("SetaMesh"); mesh.transform.parent = pointer.transform;
        mesh.AddComponent<SkinnedMeshRenderer>();
        var lights = mesh.AddComponent<PointerLights>(); lights.Light1 = mesh.AddComponent<Light>();
        var anim = new GameObject("Anim").AddComponent<Animation>(); anim.AddClip(new AnimationClip("gira", 2), "Gira");
        var h = obj.GetComponent<HighlightObject>();
        h.highlightableObject = obj; h.thePointer = pointer; h.highlightColor = new Color(0.2f, 0.1f, 0.05f); h.useCustomCursor = true;
        h.soundMouseOver = new AudioClip("hum", 2); h.soundMouseClick = new AudioClip("click", 1);
        h.animationObject = anim.gameObject; h.animationName = "Gira";
        obj.active = true;
        var cursor = (CustomCursor)UnityEngine.Object.FindObjectOfType(typeof(CustomCursor));
        Engine.Step();
        Assert.False(mesh.renderer.enabled || lights.Light1.enabled);
        Mouse(Centre);
        Assert.Equal(new Color(0.8f, 0.4f, 0.2f), obj.renderer.material.color);
        Assert.True(mesh.renderer.enabled && lights.Light1.enabled);
        Assert.Same(cursor.overCursor, cursor.guiTexture.texture);
        Assert.True(obj.audio.isPlaying);
        Scene.ClickCentre();
        Assert.Same(h.soundMouseClick, obj.audio.clip);
        Assert.True(obj.audio.isPlaying);
        Assert.True(anim.IsPlaying("Gira"));
        Assert.Equal(Color.white, obj.renderer.material.color);
        Assert.False(mesh.renderer.enabled || lights.Light1.enabled);
        Mouse(Away); Mouse(Centre);
        Assert.Equal(Color.white, obj.renderer.material.color);
    }

    [Fact]
    public void GlowMaterial_SwappedWhilePointing_KeptAfterClick_ParticlesStop()
    {
        Engine.Reset();
        var obj = Thing(5, typeof(HighlightObject));
        var sparks = obj.AddComponent<ParticleEmitter>();
        var h = obj.GetComponent<HighlightObject>();
        var glow = new Material();
        h.highlightableObject = obj; h.glowMaterial = glow; h.stayHighlightedAfterClick = true;
        h.soundMouseOver = new AudioClip("hum", 2);
        obj.active = true;
        var original = obj.renderer.material;
        Engine.Step();
        Assert.False(sparks.emit);
        Mouse(Centre);
        Assert.Same(glow, obj.renderer.material);
        Assert.True(sparks.emit);
        Mouse(Away);
        Assert.Same(original, obj.renderer.material);
        Assert.False(sparks.emit || obj.audio.isPlaying);
        Mouse(Centre);
        Scene.ClickCentre();
        Mouse(Away);
        Assert.Same(glow, obj.renderer.material);
        Assert.False(sparks.emit || obj.audio.isPlaying);
    }

    [Fact]
    public void Memorial_GlowsAndPlaysAnySoundOfItsList_LeavingRestores()
    {
        Engine.Reset();
        var obj = Thing(5, typeof(IndicadorMemorial));
        var m = obj.GetComponent<IndicadorMemorial>();
        m.IteractivObject = obj; m.MaterialBase = new Material(); m.MaterialOverGlow = new Material();
        m.ListSounds = new[] { new AudioClip("a", 1), new AudioClip("b", 1) };
        obj.active = true;
        Engine.Step();
        UnityEngine.Random.seed = 3;
        bool second = false;
        for (int i = 0; i < 40 && !second; i++)
        {
            Mouse(Centre);
            Assert.Same(m.MaterialOverGlow, obj.renderer.material);
            Assert.True(obj.audio.isPlaying);
            second = obj.audio.clip == m.ListSounds[1];
            Mouse(Away);
            Assert.Same(m.MaterialBase, obj.renderer.material);
            Assert.False(obj.audio.isPlaying);
        }
        Assert.True(second, "the second sound is never chosen");
    }

    [Fact]
    public void SphereObject_ClickRevealsTheSphere_ThenPointingNoLongerGlows()
    {
        Engine.Reset();
        var obj = Thing(5, typeof(ObjetoInterativoEsfera));
        var s = obj.GetComponent<ObjetoInterativoEsfera>();
        s.IteractivObject = obj; s.MaterialBase = new Material(); s.MaterialOverGlowInicial = new Material();
        s.ListSounds = new[] { new AudioClip("a", 5) }; s.MostraEsfera = new GameObject("Esfera");
        obj.active = true;
        Engine.Step();
        Assert.False(s.MostraEsfera.active);
        Mouse(Centre);
        Assert.Same(s.MaterialOverGlowInicial, obj.renderer.material);
        Assert.True(obj.audio.isPlaying);
        Scene.ClickCentre();
        Assert.True(s.MostraEsfera.active);
        Assert.False(obj.audio.isPlaying);
        Mouse(Away); Mouse(Centre);
        Assert.False(obj.audio.isPlaying);
    }

    [Fact]
    public void TextureAndLightObject_GlowAndLightWhilePointed_ClickDisablesTheNamedComponent()
    {
        Engine.Reset();
        var obj = Thing(5, typeof(OnMouseEnter_TextureObjetc), typeof(OnMouseEnter_LightObject));
        var lamp = obj.AddComponent<Light>();
        var tex = obj.GetComponent<OnMouseEnter_TextureObjetc>();
        tex.highlightableObject = obj; tex.glowMaterial = new Material(); tex.NomeComponente = "Light";
        GameObject luz = new GameObject("Luz"), spot = new GameObject("Spot");
        spot.transform.parent = luz.transform;
        luz.SetActiveRecursively(false);
        obj.GetComponent<OnMouseEnter_LightObject>().LuzActive = luz;
        obj.active = true;
        var original = obj.renderer.material;
        Mouse(Centre);
        Assert.Same(tex.glowMaterial, obj.renderer.material);
        Assert.True(luz.active && spot.active);
        Scene.ClickCentre();
        Assert.False(lamp.enabled);
        Mouse(Away);
        Assert.Same(original, obj.renderer.material);
        Assert.False(luz.active || spot.active);
    }

    [Fact]
    public void SpotLight_OnlyForAWallWithinReach_OffOnLeaving()
    {
        Engine.Reset();
        var wall = Thing(20, typeof(SpotLight_MOver));
        var spot = new GameObject("Spot"); spot.active = false;
        var s = wall.GetComponent<SpotLight_MOver>();
        s.ObjectMuroToPlay = wall; s.LuzActive = spot;
        wall.active = true;
        Mouse(Centre);
        Assert.False(spot.active);
        Mouse(Away);
        wall.transform.position = new Vector3(0, 0, 5);
        Mouse(Centre);
        Assert.True(spot.active);
        Mouse(Away);
        Assert.False(spot.active);
    }
}
