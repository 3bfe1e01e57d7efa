using UnityEngine;
using Xunit;

// The health bars over units, from their shipped views (res/Resources/PrefabObject/UI/DynamicUIPrefab): the bar follows
// health over the maximum; the elite bar's colour follows its style.
public class UnitBarViewTests
{
	static T Bar<T>(string view) where T : BaseComponentOpt
	{
		GameData.Use();
		var go = (GameObject)Object.Instantiate(Resources.Load<GameObject>("PrefabObject/UI/DynamicUIPrefab/" + view));
		var bar = go.GetComponent<T>();
		bar.Init();
		return bar;
	}

	[Fact]
	public void RoleBarShowsHealthOverItsMaximum()
	{
		var bar = Bar<UIRoleComponentOpt>("P_UIRoleHintRootOpt");
		var slider = bar.transform.Find("Slider").GetComponent<UISlider>();
		bar.SetMaxHP(200);
		bar.SetHP(50);
		Assert.Equal(0.25f, slider.value);
		bar.SetDamageHP(10);              // recorded, not drawn
		Assert.Equal(0.25f, slider.value);
		bar.SetMaxHP(20);                 // the recorded health over the new maximum
		Assert.Equal(0.5f, slider.value);
	}

	[Theory]
	[InlineData(0, "hp_green_s")]
	[InlineData(1, "hp_blue_s")]
	[InlineData(3, "hp_yellow_s")]
	[InlineData(2, "hp_red_s")]
	[InlineData(7, "hp_red_s")]
	public void EliteBarColourFollowsItsStyle(int style, string sprite)
	{
		var bar = Bar<UIEliteComponentOpt>("P_UIEliteHintRootOpt");
		bar.SetHPStyle(style);
		Assert.Equal(sprite, bar.transform.Find("Slider/foreground").GetComponent<UISprite>().spriteName);
	}
}
