/*
 * Forwards SetButtonModule unchanged to NPCTalkBaseComp, so it behaves exactly like the base.
 */
using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// 专门处理与NPC相关的类, 包括NPC对话的面板和齿轮.
/// </summary>
public class UINPCTalkComp : NPCTalkBaseComp
{

    public override void SetButtonModule(ulong monsterObjectID, List<TalkData> list)
    {
        base.SetButtonModule(monsterObjectID, list);
    }

}
