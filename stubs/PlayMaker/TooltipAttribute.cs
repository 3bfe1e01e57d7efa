// Stand-in for PlayMaker's Tooltip attribute, for the actions in HutongGames.PlayMaker.Actions that import no UnityEngine
// (declared in that namespace only, so files importing UnityEngine and HutongGames.PlayMaker keep UnityEngine's unambiguous).
using System;

namespace HutongGames.PlayMaker.Actions
{
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public sealed class TooltipAttribute : Attribute
	{
		public TooltipAttribute(string text) { Text = text; }
		public string Text { get; }
	}
}
