// Plain stand-in for the Unity engine: vectors, rotations and colours. The math is handed on to
// System.Numerics.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward => new Vector3(0f, 0f, 1f);

		internal System.Numerics.Vector3 numerics => new System.Numerics.Vector3(this.x, this.y, this.z);

		internal static Vector3 From(System.Numerics.Vector3 v) => new Vector3(v.X, v.Y, v.Z);

		public static Vector3 operator +(Vector3 a, Vector3 b) => From(a.numerics + b.numerics);

		public static Vector3 operator -(Vector3 a, Vector3 b) => From(a.numerics - b.numerics);

		public static Vector3 operator *(Vector3 a, float d) => From(a.numerics * d);

		public override string ToString() => $"({this.x:F1}, {this.y:F1}, {this.z:F1})";
	}

	public struct Quaternion
	{
		internal System.Numerics.Quaternion numerics;

		internal Quaternion(System.Numerics.Quaternion numerics)
		{
			this.numerics = numerics;
		}

		public static Quaternion identity => new Quaternion(System.Numerics.Quaternion.Identity);

		/// <summary>z degrees about z, then x about x, then y about y.</summary>
		public static Quaternion Euler(float x, float y, float z)
		{
			const float radians = MathF.PI / 180f;
			return new Quaternion(System.Numerics.Quaternion.CreateFromYawPitchRoll(y * radians, x * radians, z * radians));
		}

		/// <summary>Turns forward (z) onto the given direction, keeping up (y) upward.</summary>
		public static Quaternion LookRotation(Vector3 forward)
		{
			// A zero forward normalizes to NaN here, so the rotation has NaN components. Unity
			// instead returns the identity rotation for a zero viewing vector.
			System.Numerics.Vector3 f = System.Numerics.Vector3.Normalize(forward.numerics);
			System.Numerics.Vector3 r = System.Numerics.Vector3.Normalize(System.Numerics.Vector3.Cross(System.Numerics.Vector3.UnitY, f));
			System.Numerics.Vector3 u = System.Numerics.Vector3.Cross(f, r);
			return new Quaternion(System.Numerics.Quaternion.CreateFromRotationMatrix(new System.Numerics.Matrix4x4(
				r.X, r.Y, r.Z, 0f,
				u.X, u.Y, u.Z, 0f,
				f.X, f.Y, f.Z, 0f,
				0f, 0f, 0f, 1f)));
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => new Quaternion(System.Numerics.Quaternion.Slerp(a.numerics, b.numerics, Math.Clamp(t, 0f, 1f)));

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.numerics * b.numerics);

		public static Vector3 operator *(Quaternion rotation, Vector3 point) => Vector3.From(System.Numerics.Vector3.Transform(point.numerics, rotation.numerics));
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public static Color red => new Color { r = 1f, a = 1f };
	}
}
