/*
 * Base executor tied to a CharacterCommandInterfaceAgent. InitObject registers it on the agent,
 * and its empty virtual hooks for player, manual and AI commands, hit reactions and animation
 * events are for subclasses to override. The current route lives in the mMovePath stack, which
 * CalcMovePath and SetMovePath fill with the first waypoint on top and BindToCharacter empties.
 * Destory clears the agent reference before the base teardown.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class iCharacterCommandInterfaceExecutorInterface : iCharacterAgentExecutorInterface
{
	/// <summary>
	/// Set once by the constructor and cleared in Destory; InitObject dereferences it, so it must
	/// not be null by then.
	/// </summary>
	public CharacterCommandInterfaceAgent mCharacterCommandInterfaceAgentRef;
	
	public iCharacterCommandInterfaceExecutorInterface(iCharacterControllerBaseInterface CharacterController, CharacterCommandInterfaceAgent agent) : base(CharacterController)
	{
		mCharacterCommandInterfaceAgentRef = agent;
	}
	
	/// <summary>
	/// Like the other command and event hooks below, this does nothing here; behaviour comes only
	/// from overrides.
	/// </summary>
	public virtual void PlaySepcialAction(string _actionName)
	{
		
	}
	
	public virtual void CharacterHitedBuff(int BuffTemplateID, int OwnedSkill, int BuffUniqueID, bool _isRestart)
	{
		
	}
	
	public virtual void ReleaseAttacker()
	{
		
	}
	
	//---------------------------------------------------
	public virtual void FiredSkill_Command(int SkillID, ulong TargetCharacterID)
	{
	}
	
	public virtual void MoveTo_ManualCommand(Vector3 TargetPosition)
	{
	}
	
	public virtual void SprintDirect_ManualCommand(Vector3 SprintToTarget)
	{
	}
	
	public virtual void NormalAttack_playerCommand()
	{
	}
	
	public virtual void NormalAttackTarget_ManualCommand(Vector3 TargetPos)
	{
	}
	
	public virtual void SpecialAttackTarget_ManualCommand(int SkillID)
	{
	}
	
	public virtual void SelectAttackTarget_ManualCommand(ulong TargetCharacterID, Vector3 TargetPos)
	{
	}
	
	public virtual void SelectGroundPos_ManualCommand(Vector3 TargetPos)
	{
	}
	
	public virtual void SkillHasError()
	{
	}
	//---------------------------------------------------
	public virtual void TerminateMove_AICommand()
	{
	}
	
	public virtual void DirectSyncPosition_AICommand(Vector3 _position)
	{
	}
	
	public virtual void MoveTo_AICommand(Vector3 TargetPos, float speed = 1f)
	{
	}
	
	public virtual void RotateTo_AICommand(float eulerAngles, float MaxRotateSpeed)
	{
	}
	
	public virtual void Attack_AICommand(int SkillTemplateID, ulong TargetCharacterID)
	{
	}
	
	public virtual void Attack_AICommand(int SkillTemplateID, Vector3 SkillTargetPosition)
	{
	}
	
	public virtual void Hay_Attack_AICommand(int SkillTemplateID)
	{
		
	}
	
	public virtual void Attack_AICommand(int SkillTemplateID)
	{
	}
	
	public virtual void Demonstra_Command(ulong TargetCharacterID)
	{
		
	}
	
	public virtual void Revive()
	{
		
	}
	
	//---------------------------------------------------
	public virtual void RespondHitedEvent(iCharacterControllerBaseInterface Attacker) 
	{
	}
	public virtual void RespondHitedDownEvent(iCharacterControllerBaseInterface Attacker) 
	{
	}
	
	public virtual void ActionAnimationStart(string stringPar)
	{
	}
	
	public virtual void ActionAnimationStop(string stringPar)
	{
	}

    public virtual void ActionDamageStart( string stringPar )
    {
    }
    public virtual void ActionDamageStop( string stringPar )
    {
    }
	
	public virtual void SkillShoot(string stringPar)
	{
	}
	
	public virtual void ActionCheckPoint(string stringPar)
	{
	}


	/// <summary>
	/// 动作事件-int
	/// </summary>
	public virtual void ActionAnimationStart(int intPar)
	{
	}
	
	public virtual void ActionAnimationStop(int intPar)
	{
	}
	
	public virtual void ActionDamageStart(int intPar)
	{
	}
	
	public virtual void ActionDamageStop(int intPar)
	{
	}
	
	public virtual void SkillShoot(int intPar)
	{
	}
	
	public virtual void ActionCheckPoint(int intPar)
	{
	}
	
	//---------------------------------
	protected Stack<Vector3> mMovePath = new Stack<Vector3>();
	

	public override void InitObject ()
	{
		base.InitObject ();
		
		// Registers this executor on the agent so the agent can reach it; base initialisation has
		// already run.
		mCharacterCommandInterfaceAgentRef.miCharacterCommandInterfaceExecutorInterfaceRef = this;
	}
	
	public override void BindToCharacter ()
	{
		// Binding to a character starts with no route, so waypoints left from an earlier binding
		// are dropped.
		mMovePath.Clear();
	}
	
	public override void UnbindCharacter ()
	{
	}
	
	public override void Destory ()
	{	
		mCharacterCommandInterfaceAgentRef = null;
		
		base.Destory();
	}
	
	
	//---------------------
	//获取下一移动目标点
	public virtual bool GetNextMoveTargetPosition(ref Vector3 V3Pos)
	{
		// The base class reads no route, so it always reports that no next waypoint exists and
		// leaves V3Pos unchanged.
		return false;
	}

    /// <summary>
    /// Scratch buffer reused by CalcMovePath for the navigation query, so each call does not need a
    /// new list.
    /// </summary>
    List<Vector3> mMovePathList = new List<Vector3>();
	public void CalcMovePath(Vector3 TargetPos)
	{
		mMovePathList.Clear();
        NavigationCommon.CalcPath(Master.RootPosition, TargetPos, ref mMovePathList);

        // No path found: return without touching mMovePath, so the previous route stays in effect.
        if (mMovePathList.Count == 0)
        {
            return;
        }
        //检查是否点中自己
        Vector2 tagPos = new Vector2(mMovePathList[mMovePathList.Count - 1].x, mMovePathList[mMovePathList.Count - 1].z);
        Vector2 thisPos = new Vector2(Master.RootPosition.x, Master.RootPosition.z);

        // Compared on the XZ plane only, with height ignored; if the path ends within 0.1 units
        // (e.g. 0.05 away), the click counts as on the character itself and the old route is kept.
        if (Vector2.Distance(thisPos, tagPos) < 0.1f)
        {
            return;
        }

        mMovePath.Clear();

        if (mMovePathList.Count > 0)
        {
            if (mMovePathList.Count == 1)
            {
                mMovePath.Push(mMovePathList[0]);
            }
            else
            {
                // Pushed from last to first so element 0 ends on top: for [A, B, C] the stack pops
                // A, then B, then C.
                for (int i = mMovePathList.Count - 1; i >= 0; i--)
                {
                    mMovePath.Push(mMovePathList[i]);
                }
            }
        }
	}
	
	/// <summary>
	/// Replaces the route with _path without the empty-path or self-click checks of CalcMovePath;
	/// _path must not be null, and an empty list leaves no route.
	/// </summary>
	public virtual void SetMovePath(List<Vector3> _path, Vector3 _endPosition, float _enddistance, bool _manualAIMove = false)
	{
		mMovePath.Clear();
		if(_path.Count > 0)
		{
			if(_path.Count == 1)
			{
				mMovePath.Push(_path[0]);
			}
			else
			{
				for(int i = _path.Count - 1; i >= 0; i--)
				{
					mMovePath.Push(_path[i]);
				}
			}
		}	
	}
	
	public virtual void SetMoveToNPC(List<Vector3> _path, Vector3 npcPosition, float npcRadius = 0.5f)
	{
	}
	
	public virtual void SetMoveToNextAera(List<Vector3> _path, Vector3 targetPosition)
	{
	}
}
