// Stand-in for PlayMaker's action attributes (HutongGames.PlayMaker): editor hints that the callers attach to actions and fields.
using System;

namespace HutongGames.PlayMaker
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
	public sealed class ActionCategoryAttribute : Attribute
	{
		public ActionCategoryAttribute(string category) { Category = category; }
		public string Category { get; }
	}

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public sealed class ActionSectionAttribute : Attribute
	{
		public ActionSectionAttribute(string section) { Section = section; }
		public string Section { get; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class RequiredFieldAttribute : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HasFloatSliderAttribute : Attribute
	{
		public HasFloatSliderAttribute(float minValue, float maxValue) { MinValue = minValue; MaxValue = maxValue; }
		public float MinValue { get; }
		public float MaxValue { get; }
	}
}
