/*
 * The cursor scripts are tested on objects that each carry a GUITexture, by setting the screen
 * size, mouse position and keys and then stepping the engine. Positions are checked in viewport
 * units, which are the mouse pixel divided by the screen size. The first test's numbers fit a 1024
 * by 768 screen. The last test also checks which image a centre ray selects, by distance and
 * blocking.
 */
using UnityEngine;
using Xunit;

/// <summary>Cursors.</summary>
public class CursorTests
{
    /// <summary>
    /// These are shared normal and over shapes, and the tests compare them by reference.
    /// </summary>
    static readonly Texture2D Normal = new Texture2D(1, 1), Over = new Texture2D(1, 1);

    static T Cursor<T>() where T : Component
    {
        var go = new GameObject("Cursor");
        go.AddComponent<GUITexture>();
        return go.AddComponent<T>();
    }

    [Fact]
    public void CursorStartsAtCentreFollowsTheMouseTurnsOverAndHidesOnEscape()
    {
        Engine.Reset();
        var c = Cursor<CustomCursor>();
        c.normalCursor = Normal;
        c.overCursor = Over;
        // After one step the cursor sits at the centre and the system cursor is hidden.
        Engine.Step();
        Assert.Equal(new Vector3(0.5f, 0.5f, 0), c.transform.position);
        Assert.False(Screen.showCursor);
        // 256/1024 and 192/768 both give 0.25.
        Input.mousePosition = new Vector3(256, 192, 0);
        Engine.Step();
        Assert.Equal(new Vector3(0.25f, 0.25f, 0), c.transform.position);
        Assert.Same(Normal, c.guiTexture.texture);
        // The over shape set here appears after the next step, together with the new position
        // 512/1024 = 0.5 and 576/768 = 0.75.
        c.ChangeCursor("over");
        Input.mousePosition = new Vector3(512, 576, 0);
        Engine.Step();
        Assert.Equal(new Vector3(0.5f, 0.75f, 0), c.transform.position);
        Assert.Same(Over, c.guiTexture.texture);
        // The first escape press hides the texture. The key is then released and stepped before a
        // second press, which shows the texture again.
        Input.SetKey("escape", true);
        Engine.Step();
        Assert.False(c.guiTexture.enabled);
        Input.SetKey("escape", false);
        Engine.Step();
        Input.SetKey("escape", true);
        Engine.Step();
        Assert.True(c.guiTexture.enabled);
    }

    [Fact]
    public void LockedCursorLocksAndStaysAtCentreAndCursorsKeepShapeOnWideScreens()
    {
        Engine.Reset();
        // On this 16:9 screen both cursors must scale x by 0.75, which is 1440/1920, the width a
        // 4:3 area of height 1080 would take.
        Screen.width = 1920;
        Screen.height = 1080;
        var l = Cursor<LockedCursor>();
        var c = Cursor<CustomCursor>();
        Engine.Step();
        // The mouse moves, but the locked cursor must stay at the centre.
        Input.mousePosition = new Vector3(100, 900, 0);
        Engine.Step();
        Assert.True(Screen.lockCursor);
        Assert.Equal(new Vector3(0.5f, 0.5f, 0), l.transform.position);
        Assert.Equal(0.75f, l.transform.localScale.x, 3);
        Assert.Equal(0.75f, c.transform.localScale.x, 3);
    }

    [Fact]
    public void CentreRayShowsTheListedImageOnlyWithinTheScriptsDistance()
    {
        Engine.Reset();
        var cam = Scene.MainCamera(Vector3.zero);
        var guide = new GameObject("Guide");
        guide.transform.position = new Vector3(0, 0, 5);
        guide.AddComponent<Animation>();
        // The guide is at depth 5 and its minimum distance is 6, so the centre ray finds it within
        // reach and shows the listed image.
        guide.AddComponent<AIDirectionalWayPoint>().MinimumDistanceToTarget = 6;
        var m = new GameObject("Cursor").AddComponent<CursorMouseChanger>();
        m.CameraSelected = cam;
        m.PlayerObjectReference = cam.gameObject;
        m.ListOfScripts = new[] { "AIDirectionalWayPoint" };
        m.ListOfImages = new Texture[] { Over };
        m.ImageDefault = Normal;
        var trava = new GameObject("Trava").AddComponent<TravaCursor_RalroDex>();
        trava.CameraSelected = cam;
        trava.KeyCodeAppleCatch = KeyCode.E;
        Engine.Step();
        Assert.Same(Over, m.guiTexture.texture);
        // At depth 7 the guide is beyond 6, so the default image returns, with E held for
        // TravaCursor_RalroDex on the same step.
        guide.transform.position = new Vector3(0, 0, 7);
        Input.SetKey(KeyCode.E, true);
        Engine.Step();
        Assert.Same(Normal, m.guiTexture.texture);
        guide.transform.position = new Vector3(0, 0, 5);
        // A wall collider at depth 3 stands between the camera and the guide, so the default image
        // shows even though the guide is back within 6.
        var wall = new GameObject("Wall");
        wall.transform.position = new Vector3(0, 0, 3);
        wall.AddComponent<BoxCollider>();
        Engine.Step();
        Assert.Same(Normal, m.guiTexture.texture);
        Assert.Empty(Engine.Errors);
    }
}
