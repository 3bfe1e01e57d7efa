/*
 * Plain data records for a material with its needed count, and for one suit level's attack and
 * defence values.
 */
using UnityEngine;

public class StrengMat
{
	public int ID;
	public string MatName;
	public string MatIcon;
	public int NeedCnt;
}

public class SuitInfo
{
	public int		SuitLv;
	public int 	LeftAtk;
	public int 	RightAtk;
	public int 	LeftDefc;
	public int 	RightDefc;
	public string Introduction;
}
