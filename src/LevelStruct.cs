/*
 * Holds team and servant experience, strength and Jinli gains and caps, an intimate experience
 * need, a RewardStruct key, and up to eight NeedZhenqi skill costs.
 */
using UnityEngine;

public class LevelStruct : ViSealedData
{
    public struct SkillCostNode
    {
        public int NeedZhenqi;
    }

    public int TeamExp;
	public int ServantExp;
	public int AddStrength;
    public int StrengthMax;
	public int IntimateNeedExp;
	public ViForeignKey32<RewardStruct> TeamLevelReward;
	public int AddJinli;
    public int JinliMax;

    private static readonly uint SKILL_MAX = 8;
    public ViStaticArray<SkillCostNode> SkillCostNodeList = new ViStaticArray<SkillCostNode>(SKILL_MAX);
    
}
