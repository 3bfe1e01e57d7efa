using System;

/// <summary>
/// A row of a data table (ViSealedDB): every table has the row's ID, its Name and a Note; the
/// table classes (*Struct) add their own fields.
/// </summary>
public class ViSealedData
{
	public Int32 ID;
	public string Name = string.Empty;
	public string Note = string.Empty;
	// The row's state as the server last sent it (an operator activity's, for one).
	public ViEnum32<ViSealDataState> State;

	public override string ToString() { return GetType().Name + "(" + ID + ")"; }
}
