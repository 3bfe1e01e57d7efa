/*
 * PlayMaker actions that connect an AI state graph to the AI context of its owner. Each dispatcher
 * action fetches the context through GetAIContext and makes one call named for a state and phase.
 * The states are STBY, SKILL, MOVE, READYMOVE, REACH, EXCEPTION and MOVESKILL, and the phases are
 * Enter, FL and Exit. The action then finishes at once, so the graph drives the context purely by
 * which states it enters. A null context is skipped without error and the action still finishes.
 * AIFuncMainState reads the context's STATE into an int output for the graph to branch on.
 */
using UnityEngine;
using HutongGames.PlayMaker;

#region 节点类


namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Finishing inside OnEnter makes each dispatcher a one-shot call, so the FSM state can
    /// transition right after the context method returns.
    /// </summary>
    [ActionCategory("@ARPG_AI_MainDispatcher")]
    [Tooltip("")]
    public class AIMainDispatcher_STBY_Exit : AIMainDispatcherActionInterface
    {
        public override void OnEnter()
        {
            // A null context means the call is dropped while the FSM carries on, so nothing
            // signals the missed call.
            AIContextExecutorBasic Context = this.GetAIContext();
            if (Context != null)
            {
                Context.AI_STBY_Exit();
            }

            Finish();
        }
    }
    /// <summary>
    /// Follows the same one-shot pattern as the other dispatchers; they differ only in which
    /// context method they invoke.
    /// </summary>
    [ActionCategory("@ARPG_AI_MainDispatcher")]
    [Tooltip("")]
    public class AIMainDispatcher_SKILL_Enter : AIMainDispatcherActionInterface
    {
        public override void OnEnter()
        {
            AIContextExecutorBasic Context = this.GetAIContext();
            if (Context != null)
            {
                Context.AI_SKILL_Enter();
            }
            Finish();
        }
   
    }
    [ActionCategory("@ARPG_AI_MainDispatcher")]
    [Tooltip("")]
    public class AIMainDispatcher_SKILL_FL : AIMainDispatcherActionInterface
    {
        public override void OnEnter()
        {
            // GetAIContext is called here without this., which resolves to the same inherited
            // method.
            AIContextExecutorBasic Context = GetAIContext();
            if (Context != null)
            {
                Context.AI_SKILL_FL();
            }
           
            Finish();
        }
    }
    [ActionCategory("@ARPG_AI_MainDispatcher")]
    [Tooltip("")]
    public class AIMainDispatcher_SKILL_Exit : AIMainDispatcherActionInterface
    {
        public override void OnEnter()
        {
            AIContextExecutorBasic Context = this.GetAIContext();
            if (Context != null)
            {
                Context.AI_SKILL_Exit();
            }

            Finish();
        }
    }
    [ActionCategory("@ARPG_AI_MainDispatcher")]
    [Tooltip("")]
    public class AIMainDispatcher_MOVE_Enter : AIMainDispatcherActionInterface
    {
        public override void OnEnter()
        {
            AIContextExecutorBasic Context = this.GetAIContext();
            if (Context != null)
            {
                Context.AI_MOVE_Enter();
            }
     
            Finish();
           
        }
    }
    [ActionCategory("@ARPG_AI_MainDispatcher")]
    [Tooltip("")]
    public class AIMainDispatcher_MOVE_FL : AIMainDispatcherActionInterface
    {
        public override void OnEnter()
        {
            AIContextExecutorBasic Context = this.GetAIContext();
            if (Context != null)
            {
                Context.AI_MOVE_FL();
            }
         
            Finish();
        }
    }
    [ActionCategory("@ARPG_AI_MainDispatcher")]
    [Tooltip("")]
    public class AIMainDispatcher_MOVE_Exit : AIMainDispatcherActionInterface
    {
        public override void OnEnter()
        {
            AIContextExecutorBasic Context = this.GetAIContext();
            if (Context != null)
            {
                Context.AI_MOVE_Exit();
            }

            Finish();
        }
    }
    /// <summary>
    /// READYMOVE has only this FL dispatcher here, with no Enter or Exit counterpart.
    /// </summary>
    [ActionCategory("@ARPG_AI_MainDispatcher")]
    [Tooltip("")]
    public class AIMainDispatcher_READYMOVE_FL : AIMainDispatcherActionInterface
    {
        public override void OnEnter()
        {
            AIContextExecutorBasic Context = this.GetAIContext();
            if (Context != null)
            {
                Context.AI_READYMOVE_FL();
            }
         
            Finish();
        }
    }
    [ActionCategory("@ARPG_AI_MainDispatcher")]
    [Tooltip("")]
    public class AIMainDispatcher_REACH_Enter : AIMainDispatcherActionInterface
    {
        public override void OnEnter()
        {
            AIContextExecutorBasic Context = this.GetAIContext();
            if (Context != null)
            {
                Context.AI_REACH_Enter();
            }
           
            Finish();
        }
    }
    [ActionCategory("@ARPG_AI_MainDispatcher")]
    [Tooltip("")]
    public class AIMainDispatcher_REACH_FL : AIMainDispatcherActionInterface
    {
        public override void OnEnter()
        {
            AIContextExecutorBasic Context = this.GetAIContext();
            if (Context != null)
            {
                Context.AI_REACH_FL();
            }
           
            Finish();
        }
    }
    [ActionCategory("@ARPG_AI_MainDispatcher")]
    [Tooltip("")]
    public class AIMainDispatcher_REACH_Exit : AIMainDispatcherActionInterface
    {
        public override void OnEnter()
        {
            AIContextExecutorBasic Context = this.GetAIContext();
            if (Context != null)
            {
                Context.AI_REACH_Exit();
            }
           
            Finish();
        }
    }
    /// <summary>
    /// The EXCEPTION phases use the same forwarding, so the graph must enter Enter, FL and Exit
    /// states in the order the context expects.
    /// </summary>
    [ActionCategory("@ARPG_AI_MainDispatcher")]
    [Tooltip("")]
    public class AIMainDispatcher_EXCEPTION_Enter : AIMainDispatcherActionInterface
    {
        public override void OnEnter()
        {
            AIContextExecutorBasic Context = this.GetAIContext();
            if (Context != null)
            {
                Context.AI_EXCEPTION_Enter();
            }
         
            Finish();
        }
    }
    [ActionCategory("@ARPG_AI_MainDispatcher")]
    [Tooltip("")]
    public class AIMainDispatcher_EXCEPTION_FL : AIMainDispatcherActionInterface
    {
        public override void OnEnter()
        {
            AIContextExecutorBasic Context = this.GetAIContext();
            if (Context != null)
            {
                Context.AI_EXCEPTION_FL();
            }
            
            Finish();
        }
    }
    [ActionCategory("@ARPG_AI_MainDispatcher")]
    [Tooltip("")]
    public class AIMainDispatcher_EXCEPTION_Exit : AIMainDispatcherActionInterface
    {
        public override void OnEnter()
        {
            AIContextExecutorBasic Context = this.GetAIContext();
            if (Context != null)
            {
                Context.AI_EXCEPTION_Exit();
            }
            
            Finish();
        }
    }
    [ActionCategory("@ARPG_AI_MainDispatcher")]
    [Tooltip("")]
    public class AIMainDispatcher_MOVESKILL_Enter : AIMainDispatcherActionInterface
    {
        public override void OnEnter()
        {
            AIContextExecutorBasic Context = this.GetAIContext();
            if (Context != null)
            {
                Context.AI_MOVESKILL_Enter();
            }
           
            Finish();
        }
    }
    [ActionCategory("@ARPG_AI_MainDispatcher")]
    [Tooltip("")]
    public class AIMainDispatcher_MOVESKILL_FL : AIMainDispatcherActionInterface
    {
        public override void OnEnter()
        {
            AIContextExecutorBasic Context = this.GetAIContext();
            if (Context != null)
            {
                Context.AI_MOVESKILL_FL();
            }
            
            Finish();
        }
    }
    [ActionCategory("@ARPG_AI_MainDispatcher")]
    [Tooltip("")]
    public class AIMainDispatcher_MOVESKILL_Exit : AIMainDispatcherActionInterface
    {
        public override void OnEnter()
        {
            AIContextExecutorBasic Context = this.GetAIContext();
            if (Context != null)
            {
                Context.AI_MOVESKILL_Exit();
            }
           
            Finish();
        }
    }


 #endregion

 #region 函数类
 
    /// <summary>
    /// Derives from AIControllerActionInterface rather than the dispatcher base, but obtains the
    /// context the same way.
    /// </summary>
    [ActionCategory("@ARPG_AI_Founction")]
    [Tooltip("")]
    public class AIFuncMainState : AIControllerActionInterface
    {
        [ActionSection("返回值")]
        [Tooltip("")]
        public FsmInt STATE;
        public override void OnEnter()
        {
            // An unbound STATE output ends the action before the context is even fetched.
            if (STATE.IsNone)
            {
                Finish();
                return;
            }
            
            AIContextExecutorBasic Context = this.GetAIContext();
            if (Context != null)
            {
                // STATE is cast to int for the FsmInt output. With a null context, the output
                // keeps its previous value.
                STATE.Value = (int)Context.STATE;
               
            }
            Finish();
        }
    }

    [ActionCategory("@ARPG_AI_Founction")]
    [Tooltip("")]
    public class AIFuncSkillIsReady : AIControllerActionInterface
    {
        [ActionSection("返回值")]
        [Tooltip("")]
        public FsmBool IsReady;
        [Tooltip("")]
        public FsmInt MPDelta;
        [Tooltip("")]
        public FsmFloat CoolDownDelta;

        public override void OnEnter()
        {
            AIContextExecutorBasic Context = this.GetAIContext();
            if (Context != null)
            {
            }

            Finish();
        }
    }

    [ActionCategory("@ARPG_AI_Founction")]
    [Tooltip("")]
    public class AIFuncSkillAttribute : AIControllerActionInterface
    {
        [ActionSection("返回值")]
        [Tooltip("")]
        public FsmFloat Distance;
        public override void OnEnter()
        {
            AIContextExecutorBasic Context = this.GetAIContext();
            if (Context != null)
            {
            }

            Finish();
        }
    }

 #endregion
}
