/*
 * Window controller for story dialogue. It holds the NPC and the quest passed to SetData and
 * exposes them through read-only properties, and Close clears both before the base close runs.
 */
using UnityEngine;

public class StoryOperaWnd : ViewController
{
    private StoryOperaComponent _storyOperaComponent;

    private NPCStruct _currNPC;
    private QuestStruct _currQuestStruct;

    public StoryOperaWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
        
    }

    public StoryOperaComponent storyOperaComponent
    {
        get
        {
            return _storyOperaComponent;
        }
    }

    public NPCStruct currNPC
    {
        get
        {
            return _currNPC;
        }
    }

    public QuestStruct currQuestStruct
    {
        get
        {
            return _currQuestStruct;
        }
    }

    public override void Open()
    {
        base.Open();
    }

    public override void Close()
    {
        // After closing, currNPC and currQuestStruct return null until SetData is called again.
        this._currNPC = null;
        this._currQuestStruct = null;
        base.Close();
    }

    public override void AddReference()
    {
        // Uses the StoryOperaComponent already on the MainPanel child, or adds one when it is
        // missing, so the sub-panel is registered either way.
        _storyOperaComponent = WndRootGameobject.transform.Find("MainPanel").GetComponent<StoryOperaComponent>();
        if (_storyOperaComponent == null)
        {
            _storyOperaComponent = WndRootGameobject.transform.Find("MainPanel").gameObject.AddComponent<StoryOperaComponent>();
        }
        AddSubPanel(_storyOperaComponent);
    }

    public void SetData(NPCStruct npc,QuestStruct quest)
    {
        _currNPC = npc;

        _currQuestStruct = quest;
    }
}
