/*
 * Tests three small scene components by building objects, advancing a simulated clock with
 * Engine.Run and checking state. A click-driven pause runs beside a skybox switcher, a timer
 * counts, pauses, resumes and is set, and objects are turned into triggers or destroyed after a
 * timeout. Each test begins with Engine.Reset, so its checks depend only on what it builds.
 */
using UnityEngine;
using Xunit;

/// <summary>Utilities.</summary>
public class UtilityTests
{
    [Fact]
    public void ClickPausesTheSkyboxSwitchAndAgainResumesIt()
    {
        Engine.Reset();
        var sky1 = new Material();
        var sky2 = new Material();
        // The scene starts on sky1, so the later check that sky1 is still set shows no switch
        // happened while paused.
        RenderSettings.skybox = sky1;
        var go = new GameObject("World");
        go.AddComponent<Pause>();
        var sky = go.AddComponent<TrocaBoxSkay>();
        sky.skybox1Material = sky1;
        sky.skybox2Material = sky2;
        Engine.Run(3);
        Scene.Click();
        Assert.Equal(0, Time.timeScale);
        // Five seconds at timeScale 0 must leave sky1 in place; after the second click restores
        // timeScale 1, 2.1 more seconds are enough for sky2.
        Engine.Run(5);
        Assert.Same(sky1, RenderSettings.skybox);
        Scene.Click();
        Assert.Equal(1, Time.timeScale);
        Engine.Run(2.1f);
        Assert.Same(sky2, RenderSettings.skybox);
    }

    [Fact]
    public void TimerCountsFromWakePausesAndResumesWhereItStopped()
    {
        Engine.Reset();
        // One second passes before the clock exists, so a reading of 2 after two more seconds
        // shows counting starts when the component wakes.
        Engine.Run(1);
        var t = new GameObject("Clock").AddComponent<timer2>();
        Engine.Run(2);
        Assert.Equal(2, t.timer.ReadTime(), 2);
        // The latest log entry must equal the reading as text.
        Assert.Equal(t.timer.ReadTime().ToString(), Engine.Log[Engine.Log.Count - 1]);
        t.timer.Pause();
        // A paused second adds nothing, so the reading stays 2; one resumed second then gives 3.
        Engine.Run(1);
        Assert.Equal(2, t.timer.ReadTime(), 2);
        t.timer.Start();
        Engine.Run(1);
        Assert.Equal(3, t.timer.ReadTime(), 2);
        t.timer.SetTime(10);
        Assert.Equal(10, t.timer.ReadTime(), 2);
    }

    [Fact]
    public void WakeMakesTheColliderATriggerAndDestroysAfterTimeOutKeepingDetachedChildren()
    {
        Engine.Reset();
        // The zone is built inactive and then activated, so its wake runs with the BoxCollider
        // already attached.
        var zone = Scene.Inactive("Zone", Vector3.zero, typeof(BoxCollider), typeof(trigger));
        zone.active = true;
        Assert.True(zone.collider.isTrigger);
        GameObject kept = null, lost = null;
        // One destructor detaches its child and the other does not.
        foreach (bool detach in new[] { true, false })
        {
            var go = Scene.Inactive("Temp", Vector3.zero, typeof(TimedObjectDestructor));
            var d = go.GetComponent<TimedObjectDestructor>();
            d.timeOut = 2;
            d.detachChildren = detach;
            var child = new GameObject("Child");
            child.transform.parent = go.transform;
            if (detach) kept = child; else lost = child;
            go.active = true;
        }
        // At 1.9 s of the 2 s timeout everything still exists; 0.2 s later both Temp objects are
        // gone, the detached child survives and the attached one went with its parent.
        Engine.Run(1.9f);
        Assert.True(lost);
        Assert.NotNull(GameObject.Find("Temp"));
        Engine.Run(0.2f);
        Assert.True(kept);
        Assert.False(lost);
        Assert.Null(GameObject.Find("Temp"));
    }
}
