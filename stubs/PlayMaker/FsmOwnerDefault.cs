// Stand-in for PlayMaker's FsmOwnerDefault and OwnerDefaultOption (HutongGames.PlayMaker): "the owner, or this GameObject".
namespace HutongGames.PlayMaker
{
	public enum OwnerDefaultOption
	{
		UseOwner,
		SpecifyGameObject,
	}

	public class FsmOwnerDefault
	{
		public OwnerDefaultOption OwnerOption { get; set; }

		public FsmGameObject GameObject { get; set; } = new FsmGameObject();
	}
}
