// Stands in for the engine's standard-asset noise (SmoothRandom.js of Unity's standard assets).
using UnityEngine;

public class SmoothRandom
{
    private static Perlin noise = new Perlin();

    /// <summary>A vector drifting smoothly over Time.time, each axis about -1..1; speed is how fast it drifts.</summary>
    public static Vector3 GetVector3(float speed)
    {
        float time = Time.time * speed;
        // Each axis reads the same noise far from the others, so the three drift independently.
        return new Vector3(noise.Noise(time + 0.5f), noise.Noise(time + 101.3f), noise.Noise(time + 207.7f));
    }
}
