using UnityEngine;

public class EnemyTargetData : iSimpleManagedObjectInterface 
{
	/// <summary>
	/// 目标的唯一ID
	/// </summary>
	public ulong 	ID;
	/// <summary>
	/// 目标对象的引用
	/// </summary>
	public HitedAgent 	Agent;
	/// <summary>
	/// 目标是否有效
	/// </summary>
	public bool 	TargetValid 	= true;

    /// <summary>
    /// 回收数据类时重置状态
    /// </summary>
    public override void Reset()
    {
        this.TargetValid = true;
        base.Reset();
    }

	/// <summary>
	/// 初始化数据类对象
	/// </summary>
	public override void InitObject()
	{
		// The ID is reset to the manager's error value rather than zero, so zero is not taken to
		// mean "no target".
		this.ID 			= cCharacterManager.ErrorUniqueCharacterID;
		this.Agent 			= null;
		this.TargetValid 	= true;

		base.InitObject();
	}
}
