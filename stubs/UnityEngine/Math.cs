// Stand-in for the Unity engine: the vector and angle maths that the scripts call, in 2D.
using System;

namespace UnityEngine;

public record struct Vector2(float x, float y)
{
    public static Vector2 zero => new Vector2(0, 0);
    public float magnitude => MathF.Sqrt(x * x + y * y);

    public void Normalize()
    {
        // A zero vector turns to NaN here, unlike Unity, which leaves a vector too small to
        // normalize as zero.
        this = this * (1 / magnitude);
    }

    public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
    public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    public override string ToString() => $"({x:F2}, {y:F2})";
}

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 up => new Vector3(0, 1, 0);
    public static Vector3 right => new Vector3(1, 0, 0);
    public static Vector3 left => new Vector3(-1, 0, 0);
    public static Vector3 forward => new Vector3(0, 0, 1);

    public static float Distance(Vector3 a, Vector3 b)
    {
        Vector3 d = a - b;
        return MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
    }

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

/// <summary>
/// Only a turn about z, held as its angle in degrees.
/// </summary>
public struct Quaternion
{
    public Vector3 eulerAngles;

    public static Quaternion AngleAxis(float angle, Vector3 axis)
    {
        // Uses only axis.z, so every turn is about z, unlike Unity, which turns about any axis.
        return new Quaternion { eulerAngles = new Vector3(0, 0, angle * axis.z) };
    }

    public static Quaternion RotateTowards(Quaternion from, Quaternion to, float maxDegreesDelta)
    {
        float delta = ((to.eulerAngles.z - from.eulerAngles.z) % 360 + 540) % 360 - 180;
        return AngleAxis(from.eulerAngles.z + Mathf.Clamp(delta, -maxDegreesDelta, maxDegreesDelta), Vector3.forward);
    }
}

public static class Mathf
{
    public const float Rad2Deg = 180 / MathF.PI;

    public static float Abs(float f) => MathF.Abs(f);
    public static float Clamp(float value, float min, float max) => MathF.Max(min, MathF.Min(max, value));
    public static float Atan2(float y, float x) => MathF.Atan2(y, x);
}
