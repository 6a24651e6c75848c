// Stand-in for the Unity engine's Vector3 and Quaternion: the engine's left-handed conventions (+Z
// forward, +Y up, Euler angles applied Z, then X, then Y), computed with System.Numerics.
using System;
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero
		{
			get { return new Vector3(0, 0, 0); }
		}

		public float magnitude
		{
			get { return ToNumerics(this).Length(); }
		}

		public Vector3 normalized
		{
			get { return this * (1 / magnitude); }
		}

		public static float Distance(Vector3 a, Vector3 b)
		{
			return (a - b).magnitude;
		}

		public static float Dot(Vector3 a, Vector3 b)
		{
			return N.Vector3.Dot(ToNumerics(a), ToNumerics(b));
		}

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 way = target - current;
			return way.magnitude <= maxDistanceDelta ? target : current + way * (maxDistanceDelta / way.magnitude);
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		internal static N.Vector3 ToNumerics(Vector3 v)
		{
			return new N.Vector3(v.x, v.y, v.z);
		}
	}

	public struct Quaternion
	{
		N.Quaternion value;

		Quaternion(N.Quaternion value)
		{
			this.value = value;
		}

		internal static Quaternion Euler(Vector3 angles)
		{
			float rad = MathF.PI / 180;
			return new Quaternion(N.Quaternion.CreateFromYawPitchRoll(angles.y * rad, angles.x * rad, angles.z * rad));
		}

		public Vector3 eulerAngles
		{
			get
			{
				Vector3 forward = this * new Vector3(0, 0, 1), right = this * new Vector3(1, 0, 0), up = this * new Vector3(0, 1, 0);
				return new Vector3(degrees(MathF.Asin(Math.Clamp(-forward.y, -1, 1))), degrees(MathF.Atan2(forward.x, forward.z)), degrees(MathF.Atan2(right.y, up.y)));
			}
		}

		static float degrees(float rad)
		{
			float deg = rad * 180 / MathF.PI;
			return deg < 0 ? deg + 360 : deg;
		}

		public static Quaternion LookRotation(Vector3 forward)
		{
			if(forward.magnitude == 0)
			{
				return Euler(Vector3.zero);
			}
			Vector3 dir = forward.normalized;
			return Euler(new Vector3(degrees(MathF.Asin(-dir.y)), degrees(MathF.Atan2(dir.x, dir.z)), 0));
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			return new Quaternion(N.Quaternion.Slerp(a.value, b.value, Math.Clamp(t, 0, 1)));
		}

		public static Quaternion RotateTowards(Quaternion from, Quaternion to, float maxDegreesDelta)
		{
			float angle = degrees(2 * MathF.Acos(Math.Min(1, Math.Abs(N.Quaternion.Dot(from.value, to.value)))));
			return angle == 0 ? to : Slerp(from, to, maxDegreesDelta / angle);
		}

		public static Vector3 operator *(Quaternion rotation, Vector3 point)
		{
			N.Vector3 v = N.Vector3.Transform(Vector3.ToNumerics(point), rotation.value);
			return new Vector3(v.X, v.Y, v.Z);
		}
	}
}
