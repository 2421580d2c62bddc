/*
 * The light scripts are tested by running the engine through fixed spans and checking each light's
 * intensity or colour against a range, since the values change with time. Lamp makes a light
 * object, adds a Light only if none is present, and then adds the script under test.
 */
using UnityEngine;
using Xunit;

/// <summary>Lights.</summary>
public class LightTests
{
    static Light Lamp<T>(GameObject go = null) where T : Component
    {
        go = go ?? new GameObject("Lamp");
        if (!go.light) go.AddComponent<Light>();
        go.AddComponent<T>();
        return go.light;
    }

    [Fact]
    public void LightRisesOnlyBetweenThreeAndSixSeconds()
    {
        Engine.Reset();
        var room = new GameObject("Room");
        room.AddComponent<TrueinSeconds>();
        var lamp = Lamp<Aumenta_Luz>();
        lamp.transform.parent = room.transform;
        // The clock reaches 2.9 s here, then 6.1 s and 9.1 s. Intensity must be 0 at 2.9 s, and
        // between 0.7 and 0.8 at both 6.1 and 9.1 s, so under TrueinSeconds on the parent the rise
        // happens only inside that window.
        Engine.Run(2.9f);
        Assert.Equal(0, lamp.intensity);
        Engine.Run(3.2f);
        Assert.InRange(lamp.intensity, 0.7f, 0.8f);
        Engine.Run(3);
        Assert.InRange(lamp.intensity, 0.7f, 0.8f);
    }

    [Fact]
    public void RiseStopsAtItsFinalValueFallKeepsGoingAndZeroResets()
    {
        Engine.Reset();
        var up = Lamp<Aumenta_Luz>();
        var a = up.GetComponent<Aumenta_Luz>();
        // With ValorFinal 1 and Incremento 0.1, up sits between 1 and 1.11 after 2 s, so it stops
        // at or just past its final value.
        a.ValorFinal = 1;
        a.Incremento = 0.1f;
        a.liga = true;
        var down = Lamp<Diminui_Luz>();
        var reset = Lamp<Light_intensity_02>();
        // Starting from 0, reset reaches 0.38 to 0.39 after 1 s. Meanwhile down is near 0.5 at 1 s
        // and near 0 at 2 s.
        reset.intensity = 0;
        Engine.Run(1);
        Assert.InRange(down.intensity, 0.49f, 0.51f);
        Assert.InRange(reset.intensity, 0.38f, 0.39f);
        Engine.Run(1);
        Assert.InRange(up.intensity, 1, 1.11f);
        Assert.InRange(down.intensity, -0.01f, 0.01f);
    }

    [Fact]
    public void PulsingLightsFollowTheClock()
    {
        Engine.Reset();
        var pulse = Lamp<Pulse_Light>();
        // The checks fall at 1, 1.5, 3 and 12 s. Pulse with duration 2 is near 0 at 1 s, and
        // cosine is near 1 at 1 s and near 0 at 1.5 s. Ping reads 3 at 3 s and 6 at 12 s. Colour,
        // with duration 4 starting from black, has red near 0.375 at 3 s.
        pulse.GetComponent<Pulse_Light>().duration = 2;
        var cosine = Lamp<Light_intensity_01>();
        var ping = Lamp<AmpLight_ping>();
        var colour = Lamp<Light_color>();
        var lc = colour.GetComponent<Light_color>();
        lc.duration = 4;
        lc.color0 = Color.black;
        Engine.Run(1);
        Assert.InRange(pulse.intensity, 0, 0.01f);
        Assert.InRange(cosine.intensity, 0.99f, 1);
        Engine.Run(0.5f);
        Assert.InRange(cosine.intensity, 0, 0.01f);
        Engine.Run(1.5f);
        Assert.InRange(ping.intensity, 2.99f, 3.01f);
        Assert.InRange(colour.color.r, 0.37f, 0.38f);
        Engine.Run(9);
        Assert.InRange(ping.intensity, 5.99f, 6.01f);
    }
}
