
namespace ViDB
{
	/// <summary>The data tables under the ViDB namespace: the same tables as the global ViSealedDB.</summary>
	public class ViSealedDB<T> : global::ViSealedDB<T> where T : ViSealedData
	{
	}
}
