/// <summary>
/// How a resource is packed into asset bundles.
/// </summary>
public enum AssetBundlePackageMode
{
	STANDALONE,
	ALLINONEPACKAGE,
	EXCLUDED,
}
