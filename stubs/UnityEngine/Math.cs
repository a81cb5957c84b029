// Stand-in for Unity's math, which cannot be had here: only what the game calls.
using System;

namespace UnityEngine;

public struct Vector2
{
    public float x, y;

    public Vector2(float x, float y)
    {
        this.x = x;
        this.y = y;
    }

    public static implicit operator Vector2(Vector3 v)
    {
        return new Vector2(v.x, v.y);
    }

    public static implicit operator Vector3(Vector2 v)
    {
        return new Vector3(v.x, v.y, 0);
    }

    public static float Distance(Vector2 a, Vector2 b)
    {
        return MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
    }

    public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistanceDelta)
    {
        float t = Math.Min(1, maxDistanceDelta / Distance(current, target));
        return new Vector2(current.x + (target.x - current.x) * t, current.y + (target.y - current.y) * t);
    }
}

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public static Vector3 operator +(Vector3 a, Vector3 b)
    {
        return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    public static Vector3 operator -(Vector3 a, Vector3 b)
    {
        return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }
}

// A turn about z alone: the game is seen from above.
public struct Quaternion
{
    public Vector3 eulerAngles;

    public static Quaternion Euler(Vector3 euler)
    {
        return new Quaternion { eulerAngles = euler };
    }

    public static Vector3 operator *(Quaternion rotation, Vector3 point)
    {
        float a = rotation.eulerAngles.z / Mathf.Rad2Deg;
        return new Vector3(point.x * MathF.Cos(a) - point.y * MathF.Sin(a), point.x * MathF.Sin(a) + point.y * MathF.Cos(a), point.z);
    }
}

public struct Bounds
{
    public Vector3 center, extents;

    public bool Contains(Vector3 point)
    {
        // z is ignored here, unlike Unity's Bounds.Contains, which checks all three axes.
        return Math.Abs(point.x - center.x) <= extents.x && Math.Abs(point.y - center.y) <= extents.y;
    }
}

public static class Mathf
{
    public const float Rad2Deg = 180 / MathF.PI;

    public static float Atan2(float y, float x)
    {
        return MathF.Atan2(y, x);
    }

    public static float Floor(float f)
    {
        return MathF.Floor(f);
    }
}

public static class Random
{
    private static System.Random random = new System.Random();

    public static void InitState(int seed)
    {
        random = new System.Random(seed);
    }

    public static int Range(int minInclusive, int maxExclusive)
    {
        return random.Next(minInclusive, maxExclusive);
    }

    public static float Range(float minInclusive, float maxInclusive)
    {
        // NextDouble stays below 1, so maxInclusive itself never comes back, unlike Unity, whose
        // float Range can return it.
        return minInclusive + (float)random.NextDouble() * (maxInclusive - minInclusive);
    }
}
