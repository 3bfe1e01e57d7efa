/*
 * Holds a single static flag that stays false until some caller sets it.
 */
using UnityEngine;
using HutongGames.PlayMaker;

//专门用来检查SkillConfigDataFoder数据是否已经Load的标志
public class DataInitFlag
{
    public DataInitFlag()
    {
    }
	public static bool SkillConfigDataIsInitalization = false;
}
