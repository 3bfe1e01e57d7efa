
/// <summary>An entity that exchanges calls with the server: it sends through its ViRPCInvoker and a ViRPCExecer runs the server's calls on it.</summary>
public interface ViRPCEntity
{
}
