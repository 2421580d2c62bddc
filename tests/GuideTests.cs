/*
 * Guides are built by Guide from four 2 s clips, a waypoint, a message box and an optional
 * follower and dialog; each test then activates the guide and advances time. Waypoints are 2-unit
 * trigger boxes chained through NextWayPoint. The message box's GUIText shows lines prefixed with
 * the guide's object name, as in "Guide: Hello". Checks read position, the clip playing, the
 * current waypoint, the dialog text, audio and the follow state, and the dialog tests also require
 * an empty error list.
 */
using UnityEngine;
using Xunit;

// A guide walks its waypoints, turns to a visitor, greets, talks and says goodbye.
public class GuideTests
{
    static DirectionalWaypoint Waypoint(string name, Vector3 pos)
    {
        var go = new GameObject(name);
        go.transform.position = pos;
        var box = go.AddComponent<BoxCollider>();
        box.isTrigger = true;
        // The size 2 trigger gives the area the guide passes through before it is handed the next
        // waypoint.
        box.size = new Vector3(2, 2, 2);
        return go.AddComponent<DirectionalWaypoint>();
    }

    /// <summary>
    /// Builds an entry with only a kind and a message; entries that need a sound or an animation
    /// are written out in full.
    /// </summary>
    static AIDialog.Entry Line(AIDialog.Kind kind, string text) => new AIDialog.Entry { kind = kind, message = text };

    // Inactive guide heading for wp; activate it once configured.
    static AIDirectionalWayPoint Guide(Vector3 pos, DirectionalWaypoint wp, Transform visitor, GameObject box, bool dialog)
    {
        var go = Scene.Inactive("Guide", pos, typeof(Animation));
        foreach (var clip in new[] { "idle", "walk", "run", "wave" }) go.animation.AddClip(new AnimationClip(clip, 2), clip);
        var guide = go.AddComponent<AIDirectionalWayPoint>();
        guide.WayPointToFollow = wp;
        guide.ObjectMenssageBox = box;
        // A null visitor leaves the guide with no AIFollower.
        if (visitor) go.AddComponent<AIFollower>().TargetToFollow = visitor;
        // The entries go in the order greeting, say, goodbye. The say entry carries a 1.5 s sound
        // and the wave animation, and the goodbye carries a 1 s sound.
        if (dialog) go.AddComponent<AIDialog>().Entries = new[] {
            Line(AIDialog.Kind.Greeting, "Hello"),
            new AIDialog.Entry { kind = AIDialog.Kind.Say, message = "Look at this", sound = new AudioClip("say", 1.5f), animation = "wave" },
            new AIDialog.Entry { kind = AIDialog.Kind.Goodby, message = "Goodbye", sound = new AudioClip("bye", 1) } };
        return guide;
    }

    // A visitor with no collider: the guide's line of sight to it hits nothing.
    static GameObject Visitor(Vector3 pos)
    {
        var go = new GameObject("Visitor");
        go.transform.position = pos;
        return go;
    }

    [Fact]
    public void WalksToWaypointAndIsHandedOn()
    {
        Engine.Reset();
        var a = Waypoint("A", new Vector3(0, 0, 10));
        var b = Waypoint("B", new Vector3(10, 0, 10));
        // A and B point to each other, so the route loops.
        a.NextWayPoint = b;
        b.NextWayPoint = a;
        var guide = Guide(Vector3.zero, a, null, null, false);
        guide.gameObject.active = true;

        // After 1 s the guide has passed z 2 walking toward A. After 5 s in all it has been handed
        // B and has moved past x 1 toward it.
        Engine.Run(1);
        Assert.True(guide.transform.position.z > 2);
        Assert.True(guide.animation.IsPlaying("walk"));

        Engine.Run(4);
        Assert.Equal(b, guide.WayPointToFollow);
        Assert.Equal("B", guide.GetMyNextWayPoint());
        Assert.True(guide.transform.position.x > 1);
    }

    [Fact]
    public void GreetsTalksOnKeyAndSaysGoodbye()
    {
        Engine.Reset();
        var box = new GameObject("Box").AddComponent<MessageBox>();
        // The visitor is near enough that within 1 s the guide greets it and turns to face it; a
        // dot product above 0.95 means the two directions are within about 18 degrees.
        var visitor = Visitor(new Vector3(2, 0, 3));
        var guide = Guide(Vector3.zero, null, visitor.transform, box.gameObject, true);
        guide.gameObject.active = true;

        Engine.Run(1);
        Assert.Equal("Guide: Hello", box.guiText.text);
        Vector3 toVisitor = (visitor.transform.position - guide.transform.position).normalized;
        Assert.True(Vector3.Dot(guide.transform.forward, toVisitor) > 0.95f);

        var cam = Scene.MainCamera(new Vector3(0, 0, -4));
        var interact = cam.gameObject.AddComponent<CameraDialogInteract>();
        interact.CameraSelected = cam;
        interact.KeyCodeInteract = KeyCode.E;
        // E is held for exactly one step to ask for the talk, then released.
        Input.SetKey(KeyCode.E, true);
        Engine.Step();
        Input.SetKey(KeyCode.E, false);
        Assert.True(guide.isSayingSomething());
        Assert.Equal("Guide: Look at this", box.guiText.text);
        // One second in, the say line's sound and the wave animation both run.
        Engine.Run(1);
        Assert.True(guide.audio.isPlaying);
        Assert.True(guide.animation.IsPlaying("wave"));

        // The visitor leaves while the guide still talks: the goodbye plays once, then the talk ends.
        visitor.transform.position = new Vector3(0, 0, 30);
        Engine.Run(0.1f);
        Assert.False(guide.isFollowingTarget());
        Assert.Equal("Guide: Goodbye", box.guiText.text);
        // A further 1.5 s lets the 1 s goodbye sound finish, and the talk is then over.
        Engine.Run(1.5f);
        Assert.False(guide.audio.isPlaying);
        Assert.False(guide.isSayingSomething());
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void WrongWaypointAndNoDialogChangeNothing()
    {
        Engine.Reset();
        var a = Waypoint("A", new Vector3(0, 0, 5));
        var b = Waypoint("B", new Vector3(0, 0, 10));
        var c = Waypoint("C", new Vector3(10, 0, 10));
        // Both A and B lead to C.
        a.NextWayPoint = b.NextWayPoint = c;
        var box = new GameObject("Box").AddComponent<MessageBox>();
        var visitor = Visitor(new Vector3(0, 0, 40));
        visitor.AddComponent<BoxCollider>();
        // The guide starts aimed at B rather than A, and has no dialog; at 2.5 s it has passed z 7
        // and still follows B.
        var guide = Guide(Vector3.zero, b, visitor.transform, box.gameObject, false);
        guide.gameObject.active = true;

        Engine.Run(2.5f);
        Assert.True(guide.transform.position.z > 7);
        Assert.Equal(b, guide.WayPointToFollow);
        Assert.Equal("B", guide.GetMyNextWayPoint());

        // Aside, so the line of sight misses B's trigger.
        visitor.transform.position = guide.transform.position + new Vector3(2, 0, 2.5f);
        Engine.Run(1);
        Assert.True(guide.isStopedInFollow());
        // Close to the guide it stops to follow; once the visitor is back at 40, following ends,
        // and with no dialog the box text stays empty.
        visitor.transform.position = new Vector3(0, 0, 40);
        Engine.Run(0.5f);
        Assert.False(guide.isFollowingTarget());
        Assert.Equal("", box.guiText.text);
        Assert.Empty(Engine.Errors);
    }
}
