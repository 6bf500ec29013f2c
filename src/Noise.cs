/*
 * Computes 3D gradient noise: GetNoise finds the lattice cube around the point, hashes its eight
 * corners through a fixed permutation, takes each corner's gradient dot product with the offset to
 * the point, and blends them with the smoothed fractions.
 */
using UnityEngine;

/// <summary>
/// Smooth 3D gradient noise (improved Perlin noise) giving values from 0 to 1.
/// </summary>
public static class Noise
{
    private static readonly int[] perm = BuildPermutation();

    private static int[] BuildPermutation()
    {
        int[] p = new int[512];
        // Seed 0 makes the shuffle, and so every noise value, the same on each run.
        System.Random random = new System.Random(0);
        for (int i = 0; i < 256; i++)
        {
            p[i] = i;
        }
        for (int i = 255; i > 0; i--)
        {
            int j = random.Next(i + 1);
            int t = p[i];
            p[i] = p[j];
            p[j] = t;
        }
        // The copy into 256..511 lets lookups such as perm[A + 1] + Z and perm[AA + 1] reach up to
        // 511 without wrapping.
        for (int i = 0; i < 256; i++)
        {
            p[i + 256] = p[i];
        }
        return p;
    }

    public static float GetNoise(float x, float y, float z)
    {
        int X = Mathf.FloorToInt(x) & 255;
        int Y = Mathf.FloorToInt(y) & 255;
        int Z = Mathf.FloorToInt(z) & 255;
        x -= Mathf.Floor(x);
        y -= Mathf.Floor(y);
        z -= Mathf.Floor(z);
        float u = Fade(x);
        float v = Fade(y);
        float w = Fade(z);
        int A = perm[X] + Y, AA = perm[A] + Z, AB = perm[A + 1] + Z;
        int B = perm[X + 1] + Y, BA = perm[B] + Z, BB = perm[B + 1] + Z;
        float n = Lerp(w,
            Lerp(v, Lerp(u, Grad(perm[AA], x, y, z), Grad(perm[BA], x - 1, y, z)),
                    Lerp(u, Grad(perm[AB], x, y - 1, z), Grad(perm[BB], x - 1, y - 1, z))),
            Lerp(v, Lerp(u, Grad(perm[AA + 1], x, y, z - 1), Grad(perm[BA + 1], x - 1, y, z - 1)),
                    Lerp(u, Grad(perm[AB + 1], x, y - 1, z - 1), Grad(perm[BB + 1], x - 1, y - 1, z - 1))));
        // n is shifted up by 1 and halved, then clamped to 0..1; for example n = -0.2 gives 0.4.
        return Mathf.Clamp01((n + 1f) * 0.5f);
    }

    private static float Fade(float t)
    {
        // 6t^5 - 15t^4 + 10t^3: 0 at 0 and 1 at 1, with flat ends so neighbouring cells join
        // smoothly.
        return t * t * t * (t * (t * 6 - 15) + 10);
    }

    private static float Lerp(float t, float a, float b)
    {
        return a + t * (b - a);
    }

    private static float Grad(int hash, float x, float y, float z)
    {
        int h = hash & 15;
        float u = h < 8 ? x : y;
        float v = h < 4 ? y : (h == 12 || h == 14 ? x : z);
        return ((h & 1) == 0 ? u : -u) + ((h & 2) == 0 ? v : -v);
    }
}
