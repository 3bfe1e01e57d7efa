// Stand-in for PlayMaker's NamedVariable (HutongGames.PlayMaker): the base of every FSM variable, known by its name.
namespace HutongGames.PlayMaker
{
	public abstract class NamedVariable
	{
		protected NamedVariable() { }

		protected NamedVariable(string name)
		{
			Name = name ?? string.Empty;
			UseVariable = !string.IsNullOrEmpty(Name);
		}

		protected NamedVariable(NamedVariable source)
		{
			if (source == null)
			{
				return;
			}
			Name = source.Name;
			Tooltip = source.Tooltip;
			UseVariable = source.UseVariable;
		}

		public string Name { get; set; } = string.Empty;

		public string Tooltip { get; set; } = string.Empty;

		/// <summary>True when the field is bound to a variable (by Name) rather than holding its own value.</summary>
		public bool UseVariable { get; set; }

		/// <summary>True when the field is bound to a variable that has a name.</summary>
		public bool UsesVariable => UseVariable && !string.IsNullOrEmpty(Name);

		/// <summary>True when the field is set to use a variable but none is chosen.</summary>
		public virtual bool IsNone => UseVariable && string.IsNullOrEmpty(Name);

		public abstract object RawValue { get; set; }

		/// <summary>A new variable of the same type, name and value (through the type's copy constructor).</summary>
		internal NamedVariable Copy() => (NamedVariable)System.Activator.CreateInstance(GetType(), this);

		public override string ToString() => RawValue == null ? "None" : RawValue.ToString();
	}
}
