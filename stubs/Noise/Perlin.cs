// Stands in for the engine's standard-asset noise (Perlin.js of Unity's standard assets).
// One-dimensional gradient noise: a random slope at every integer, blended with a smooth curve.

public class Perlin
{
    private const int Size = 256;
    private readonly int[] perm = new int[Size * 2];
    private readonly float[] gradient = new float[Size];

    public Perlin()
    {
        System.Random random = new System.Random(1);
        for (int i = 0; i < Size; i++)
        {
            perm[i] = i;
            gradient[i] = (float)(random.NextDouble() * 2 - 1);
        }
        for (int i = Size - 1; i > 0; i--)
        {
            int j = random.Next(i + 1);
            int swap = perm[i]; perm[i] = perm[j]; perm[j] = swap;
        }
        for (int i = 0; i < Size; i++)
            perm[Size + i] = perm[i];
    }

    /// <summary>Smooth noise of x, about -1..1; 0 at every integer.</summary>
    public float Noise(float x)
    {
        int cell = (int)System.Math.Floor(x);
        float f = x - cell;
        int i = cell & (Size - 1);
        float left = gradient[perm[i]] * f;
        float right = gradient[perm[i + 1]] * (f - 1);
        float fade = f * f * f * (f * (f * 6 - 15) + 10);
        // Two unit slopes meet at most 0.5 high halfway; doubled to span about -1..1.
        return 2 * (left + (right - left) * fade);
    }
}
