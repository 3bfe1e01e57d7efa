using System;

namespace PlayerCellAction
{
	/// <summary>
	/// The servant rank request, for the servant panels that import this namespace; it is sent by
	/// the global PlayerCellInvoker.
	/// </summary>
	public static class PlayerCellInvoker
	{
		public static void LevelUpServantRank(Player entity, UInt32 configID)
		{
			global::PlayerCellInvoker.LevelUpServantRank(entity, configID);
		}
	}
}
