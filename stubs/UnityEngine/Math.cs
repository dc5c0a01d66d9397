/*
 * Stand-in for the Unity engine: vectors, rotations, colours and the engine's maths, with the
 * engine's formulas.
 */
using System;

namespace UnityEngine {

public struct Vector2 {
	public float x, y;

	public static Vector2 zero { get { return new Vector2(0, 0); } }

	public Vector2(float _x, float _y)
	{
		x = _x;
		y = _y;
	}

	public static implicit operator Vector3(Vector2 _v) { return new Vector3(_v.x, _v.y, 0); }
}

public struct Vector3 {
	public float x, y, z;

	public static Vector3 zero { get { return new Vector3(0, 0, 0); } }

	public Vector3(float _x, float _y, float _z)
	{
		x = _x;
		y = _y;
		z = _z;
	}

	public static Vector3 operator +(Vector3 _a, Vector3 _b) { return new Vector3(_a.x + _b.x, _a.y + _b.y, _a.z + _b.z); }
	public static Vector3 operator -(Vector3 _a, Vector3 _b) { return new Vector3(_a.x - _b.x, _a.y - _b.y, _a.z - _b.z); }

	public static float Distance(Vector3 _a, Vector3 _b)
	{
		Vector3 _d = _a - _b;
		return (float) Math.Sqrt(_d.x * _d.x + _d.y * _d.y + _d.z * _d.z);
	}

	public override string ToString() { return string.Format("({0:0.00}, {1:0.00}, {2:0.00})", x, y, z); }
}

// Holds the Euler angles it was made from.
public struct Quaternion {
	/// <summary>
	/// Unity's Quaternion stores x, y, z and w components; this stub keeps only the Euler angles it
	/// is given.
	/// </summary>
	public Vector3 eulerAngles;

	public static Quaternion Euler(Vector3 _euler)
	{
		return new Quaternion { eulerAngles = _euler };
	}
}

public struct Color {
	public float r, g, b, a;

	public static Color white { get { return new Color(1, 1, 1); } }
	public static Color yellow { get { return new Color(1, 0.92f, 0.016f); } }

	public Color(float _r, float _g, float _b, float _a = 1)
	{
		r = _r;
		g = _g;
		b = _b;
		a = _a;
	}

	public static Color operator -(Color _x, Color _y) { return new Color(_x.r - _y.r, _x.g - _y.g, _x.b - _y.b, _x.a - _y.a); }
}

public static class Mathf {
	static float clamp01(float _t)
	{
		return _t < 0 ? 0 : _t > 1 ? 1 : _t;
	}

	public static float SmoothStep(float _from, float _to, float _t)
	{
		_t = clamp01(_t);
		_t = -2 * _t * _t * _t + 3 * _t * _t;
		return _to * _t + _from * (1 - _t);
	}

	public static float Lerp(float _a, float _b, float _t)
	{
		return _a + (_b - _a) * clamp01(_t);
	}

	public static float PingPong(float _t, float _length)
	{
		float _repeat = _t - (float) Math.Floor(_t / (_length * 2)) * _length * 2;
		return _length - Math.Abs(_repeat - _length);
	}
}

public static class Random {
	static System.Random generator = new System.Random();

	public static void InitState(int _seed)
	{
		generator = new System.Random(_seed);
	}

	// The maximum is left out.
	public static int Range(int _min, int _max)
	{
		return _max > _min ? generator.Next(_min, _max) : _min;
	}

	public static float Range(float _min, float _max)
	{
		// Unity's float Range can return the maximum. Here NextDouble stays below 1, so the result
		// never equals the maximum.
		return _min + (float) generator.NextDouble() * (_max - _min);
	}
}

}
