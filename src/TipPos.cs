/// <summary>
/// Places a red point is shown.
/// </summary>
public enum TipPos
{
	Judian,
	QiYu,
	WuDaoHui,
}
