/// <summary>
/// AI运行时状态
/// </summary>
public class AIState
{
    public enum State
    {
        /// <summary>
        /// UNKOWN is -1 so it sits below STBY at 0; the other states follow as 1 to 5 in
        /// declaration order.
        /// </summary>
        AISTATE_UNKOWN = -1,
        AISTATE_STBY = 0,               //待机
        AISTATE_MOVE,                   //移动
        AISTATE_SKILL,                  //技能
        AISTATE_EXCEPTION,              //异常（受控）
        AISTATE_PAUSE,                  //暂停
        AISTATE_WAIT_EXEC_COMMAND,      //等待执行指令
    }
}
