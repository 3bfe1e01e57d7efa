/// <summary>
/// Results of a battle. A won tower run is the tower result's FightResult 3 (OnResponePlayerFightResult keeps only
/// that result for the result window, whose check then asks for the win).
/// </summary>
public enum E_BATTLERESULT
{
	BATTLERESULT_WIN = 3,
}
