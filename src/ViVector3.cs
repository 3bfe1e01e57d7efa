using System;

/// <summary>
/// The server's position vector: x and y lie on the ground, z is height (callers convert from the
/// engine's x/z ground plane). Written on the wire as three floats.
/// </summary>
public struct ViVector3
{
	public static readonly ViVector3 ZERO = new ViVector3(0, 0, 0);

	public float x;
	public float y;
	public float z;

	public ViVector3(float x, float y, float z)
	{
		this.x = x;
		this.y = y;
		this.z = z;
	}

	public ViVector3(float x, float y)
	{
		this.x = x;
		this.y = y;
		this.z = 0;
	}

	public ViVector3 normalized
	{
		get
		{
			float length = Length;
			return length > 1e-6f ? this * (1.0f / length) : ZERO;
		}
	}

	public float Length { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

	public static float Distance(ViVector3 a, ViVector3 b)
	{
		return (a - b).Length;
	}

	/// <summary>Distance on the ground plane (x, y), height ignored.</summary>
	public static float DistanceH(ViVector3 a, ViVector3 b)
	{
		float dx = a.x - b.x;
		float dy = a.y - b.y;
		return (float)Math.Sqrt(dx * dx + dy * dy);
	}

	public static float Dot(ViVector3 a, ViVector3 b)
	{
		return a.x * b.x + a.y * b.y + a.z * b.z;
	}

	public static ViVector3 operator +(ViVector3 a, ViVector3 b) { return new ViVector3(a.x + b.x, a.y + b.y, a.z + b.z); }
	public static ViVector3 operator -(ViVector3 a, ViVector3 b) { return new ViVector3(a.x - b.x, a.y - b.y, a.z - b.z); }
	public static ViVector3 operator *(ViVector3 a, float f) { return new ViVector3(a.x * f, a.y * f, a.z * f); }
	public static bool operator ==(ViVector3 a, ViVector3 b) { return a.x == b.x && a.y == b.y && a.z == b.z; }
	public static bool operator !=(ViVector3 a, ViVector3 b) { return !(a == b); }

	public override bool Equals(object obj) { return obj is ViVector3 && this == (ViVector3)obj; }
	public override int GetHashCode() { return x.GetHashCode() ^ (y.GetHashCode() << 2) ^ (z.GetHashCode() >> 2); }
	public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
}
