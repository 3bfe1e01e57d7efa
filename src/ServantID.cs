/// <summary>
/// Holds a ulong unique ID and a uint template ID, both defaulting to zero.
/// </summary>
public class ServantID {
	public ulong uniqueID;
	public uint templateID;

	public ServantID () {
	}
}
