/// <summary>
/// Chat channels that item news is posted to.
/// </summary>
public enum E_ItemCommunication_Channel
{
	E_PB_ChatChannel_Chouka_Hero,
}
