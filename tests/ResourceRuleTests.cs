using Xunit;

// Where an asset is looked up (ResourceModuleAux with ResourceDefine's tables): its bundle, and its name inside it.
public class ResourceRuleTests
{
	[Theory]
	[InlineData(ResType.T_NPC, "Wolf", "MainAsset", "NPC_Wolf")]                 // one bundle per asset
	[InlineData(ResType.T_UIWnd, "P_Bag", "MainAsset", "UIWnd_P_Bag")]
	[InlineData(ResType.T_ConfigData, "Items", "Items", "ConfigDataBundle")]     // one bundle for the type
	[InlineData(ResType.T_CharacterBasic, "Base", "", "")]                    // not in bundles
	public void AssetIsFoundByItsTypesPackageMode(ResType type, string name, string inBundle, string bundle)
	{
		Assert.Equal(inBundle, ResourceModuleAux.GetAssetFullPathInAssetBundle(type, name));
		Assert.Equal(bundle, ResourceModuleAux.BuildMainAssetBundleFullName(type, name, false, 0));
	}

	[Theory]
	[InlineData(ResType.T_NPC, "")]
	[InlineData(ResType.T_UnkownType, "Wolf")]
	public void NoNameOrUnknownTypeHasNoPath(ResType type, string name)
	{
		Assert.Equal("", ResourceModuleAux.GetAssetFullPathInAssetBundle(type, name));
		Assert.Null(ResourceModuleAux.GetDependenciesAssetBundleFullPath(type, name, false));
	}
}
