/*
 * Main player's trigger: it turns on touch binding so the base class raycasts releases, and it
 * routes clicks on an NPCTrigger collider to the NPC talk window. While IsNaving is set, Update
 * compares the distance to MoveToTriggerBase each frame. When the player is close enough, it opens
 * the same window as a non-click arrival and ends navigation.
 */
using System.Security;
using UnityEngine;

public class MainPlayerTrigger : CharacterTrggerBase
{
    private Transform mCacheTrans;
    protected override bool isBindTouchCheck
    {
        get { return true; }
    }

    protected override void Awake()
    {
        base.Awake();
        // Set after base.Awake, replacing any delegate assigned before; the transform is cached
        // for the per-frame distance check.
        onClickTrigger = OnClickTriggerCallBack;
        mCacheTrans = transform;
    }

    void OnClickTriggerCallBack(Collider collider)
    {
        CharacterTrggerBase otherTriggerBase = collider.GetComponent<CharacterTrggerBase>();
        // Matches the exact runtime class name, so a subclass of NPCTrigger falls through, and
        // clicking the main player itself does nothing.
        switch (otherTriggerBase.GetType().Name)
        {
            case "MainPlayerTrigger":
                break;
            case "NPCTrigger":
                ClickTriggerNPC(otherTriggerBase, false, true);
                break;
        }
    }

    
    void ClickTriggerNPC(CharacterTrggerBase otherTriggerBase, bool moveDelta, bool IsClick)
    {
        OpenNPCWnd(otherTriggerBase, IsClick);
    }
    void OpenNPCWnd(CharacterTrggerBase otherTriggerBase, bool IsClick)
    {
        AllWndInstance.Instance.NPCTalkWndInstance.OpenNPCWnd(otherTriggerBase, IsClick);
    }
    /// <summary>
    /// IsNaving is cleared whatever the target's type, so a non-NPC target ends navigation without
    /// opening anything.
    /// </summary>
    void OnTriggerEnterByDistance(GameObject otherCollider)
    {
        if (!IsNaving)
        {
            return;
        }
        CharacterTrggerBase otherTriggerBase = otherCollider.GetComponent<CharacterTrggerBase>();
        switch (otherTriggerBase.GetType().Name)
        {
            case "NPCTrigger":
                ClickTriggerNPC(otherTriggerBase, true, false);
                break;
        }
        IsNaving = false;
    }

    void Update()
    {
        if (!IsNaving)
        {
            return;
        }
        if (MoveToTriggerBaseTrans == null || MoveToTriggerBase == null)
        {
            return;
        }
        // Uses this component's own triggerDetia (3), not the target's; e.g. a target 2.5 units
        // away counts as reached.
        if (Vector3.Distance(MoveToTriggerBaseTrans.position, mCacheTrans.position) < triggerDetia)
        {
            OnTriggerEnterByDistance(MoveToTriggerBase.gameObject);
        }
    }
}
