namespace Assets.Script.Common {
	/// <summary>
	/// An item as the bag holds it: its kind, template and count. IsFullJar marks an item that
	/// came in while its place in the bag was full.
	/// </summary>
	public class ItemInGame {
		public GameItemType ItemKind;
		public uint ItemTmplID;
		public int ItemCount;
		public bool IsFullJar;

		public ItemInGame(GameItemType itemKind, uint itemTmplID, int itemCount) {
			ItemKind = itemKind;
			ItemTmplID = itemTmplID;
			ItemCount = itemCount;
		}

		/// <summary>
		/// True for the same kind and template (the count may differ).
		/// </summary>
		public bool IsSameItem(ItemInGame other) {
			return other != null && other.ItemKind == ItemKind && other.ItemTmplID == ItemTmplID;
		}
	}
}
