
/// <summary>How a request is sent; SendMessage also takes the plain number (0 = reliable).</summary>
public enum ViRPCSendType
{
	Reliable = 0,
	Unreliable = 1,
}
