using UnityEngine;
using Xunit;

// The health bar over characters (UIMPComponent): losses ease down over frames, gains and death snap.
public class HpBarTests
{
	static (UIMPComponent bar, UISliderHP slider) Bar()
	{
		var go = new GameObject("Bar");
		var hp = new GameObject("HP");
		hp.transform.parent = go.transform;
		var slider = hp.AddComponent<UISliderHP>();
		new GameObject("Label").AddComponent<UILabel>().transform.parent = hp.transform;
		new GameObject("Foreground").AddComponent<UISprite>().transform.parent = hp.transform;
		var bar = go.AddComponent<UIMPComponent>();
		bar.Init();
		bar.SetMaxHP(100);
		return (bar, slider);
	}

	[Fact]
	public void DamageEasesTheBarDownToTheNewHealth()
	{
		EngineLoop.Reset();
		var (bar, slider) = Bar();
		bar.SetDamageHP(50);
		EngineLoop.Step();
		Assert.InRange(slider.value, 0.51f, 0.99f);
		EngineLoop.Run(60);
		Assert.Equal(0.5f, slider.value);
		Assert.Equal("50/100", slider.transform.Find("Label").GetComponent<UILabel>().text);
	}

	[Theory]
	[InlineData(40, 90, 0.9f, true)] // a gain snaps
	[InlineData(100, 0, 0f, false)]  // death snaps and hides the fill
	public void GainAndDeathSnapAtOnce(int from, int to, float value, bool fillShown)
	{
		EngineLoop.Reset();
		var (bar, slider) = Bar();
		bar.SetHP(from);
		bar.SetDamageHP(to);
		EngineLoop.Step();
		Assert.Equal(value, slider.value);
		Assert.Equal(fillShown, slider.transform.Find("Foreground").gameObject.activeSelf);
	}

	// The blood tips (UIBloodComponent): five pooled tips, each back in the pool and hidden three seconds after it shows.
	[Fact]
	public void BloodTipsComeBackToTheirPoolAfterThreeSeconds()
	{
		EngineLoop.Reset();
		var root = new GameObject("Blood");
		var template = new GameObject("BloodTemplete");
		template.AddComponent<UIBloodItem>();
		template.transform.parent = root.transform;
		template.SetActive(false);
		var blood = root.AddComponent<UIBloodComponent>();
		blood.Show();
		int Shown() => root.GetComponentsInChildren<UIBloodItem>().Length;
		for (int i = 0; i < 5; i++) blood.SetData(10);
		Assert.Equal(5, Shown());
		EngineLoop.Run(100);                   // 3.3 s
		Assert.Equal(0, Shown());
		for (int i = 0; i < 6; i++) blood.SetData(10);
		Assert.Equal(5, Shown());
		EngineLoop.Run(100);
		Assert.Equal(0, Shown());
	}
}
