
/// <summary>A position in a data table: whole centimetres on x, y (ground) and z (height).</summary>
public struct ViVector3Struct
{
	public int X;
	public int Y;
	public int Z;

	public static implicit operator ViVector3(ViVector3Struct value) { return value.ToViVector(); }

	/// <summary>Converts to metres.</summary>
	public ViVector3 ToViVector()
	{
		return new ViVector3(X * 0.01f, Y * 0.01f, Z * 0.01f);
	}
}
