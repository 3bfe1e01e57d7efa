// Stand-in for the TalkingData game analytics SDK: it takes the calls and sends nothing anywhere.
using System.Collections.Generic;

public static class TalkingDataGA
{
	public static void OnStart(string appId, string channelId) { }
	public static void OnEvent(string eventId) { }
	public static void OnEvent(string eventId, Dictionary<string, object> parameters) { }
}

public class TDGAAccount
{
	public string AccountId { get; private set; }
	public int Level { get; private set; }
	public string GameServer { get; private set; }
	public string AccountName { get; private set; }

	public static TDGAAccount SetAccount(string accountId) { return new TDGAAccount { AccountId = accountId }; }
	public void SetLevel(int level) { Level = level; }
	public void SetGameServer(string gameServer) { GameServer = gameServer; }
	public void SetAccountName(string accountName) { AccountName = accountName; }
}

public static class TDGAMission
{
	public static void OnBegin(string missionId) { }
}

public static class TDGAVirtualCurrency
{
	public static void OnChargeRequest(string orderId, string iapId, double currencyAmount, string currencyType, double virtualCurrencyAmount, string paymentType) { }
}
