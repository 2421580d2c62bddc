using System;
using UnityEngine;
using Xunit;

// The engine stand-in keeps one scene in static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Small scene-building helpers shared by the tests.</summary>
static class Scene
{
    /// <summary>An inactive object at pos with the given components; activate it after setting fields.</summary>
    public static GameObject Inactive(string name, Vector3 pos, params Type[] components)
    {
        var go = new GameObject(name);
        go.transform.position = pos;
        go.active = false;
        foreach (var t in components) go.AddComponent(t);
        return go;
    }

    /// <summary>A camera tagged MainCamera at pos looking along +z.</summary>
    public static Camera MainCamera(Vector3 pos)
    {
        var go = new GameObject("Main Camera");
        go.tag = "MainCamera";
        go.transform.position = pos;
        return go.AddComponent<Camera>();
    }

    /// <summary>Moves the mouse to the screen centre and clicks.</summary>
    public static void ClickCentre()
    {
        Input.mousePosition = new Vector3(Screen.width / 2, Screen.height / 2, 0);
        Click();
    }

    /// <summary>Holds button 0 for one frame, then releases it.</summary>
    public static void Click()
    {
        Input.SetMouseButton(0, true);
        Engine.Step();
        Input.SetMouseButton(0, false);
        Engine.Step();
    }

    /// <summary>An object whose Animation holds a default clip of three seconds and the named clip of one.</summary>
    public static GameObject Animated(string name, string clip)
    {
        var go = new GameObject(name);
        go.AddComponent<Animation>().AddClip(new AnimationClip("idle", 3), "idle");
        go.animation.AddClip(new AnimationClip(clip, 1), clip);
        return go;
    }

    /// <summary>A CustomCursor with its GUITexture and two cursor textures; make it before scripts that find it in Awake.</summary>
    public static CustomCursor Cursor()
    {
        var c = new GameObject("Cursor");
        c.AddComponent<GUITexture>();
        var cc = c.AddComponent<CustomCursor>();
        cc.normalCursor = new Texture2D(8, 8);
        cc.overCursor = new Texture2D(8, 8);
        return cc;
    }
}
