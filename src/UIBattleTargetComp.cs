/*
 * Sub panel that lists battle conditions and has a back button. AddReference caches the button,
 * the title label, the "Backg" object and two drag panels. SetData decides which drag panel is
 * visible. In cave space the first panel shows five text entries. Otherwise the second panel shows
 * the names of the space's star conditions. Clicks on the button or on the background call the
 * delegate stored by SetBackDele. AddReference must run before AddEventListener and SetData,
 * because they use the cached objects.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIBattleTargetComp : BaseSubPanelComp
{    
    protected UIDelegate.Dele _OnBackBtnDel;
    
    private GameObject _contentObj;
    private GameObject _backBtn;
    private UILabel _backBtnLabel;

    private UILabel _titleLabel;

    private UIDragPanelOptimise _dragPanel;
    private UIDragPanelOptimise _dragPanel2;

    public bool IsUIStatus = true;
    public override void AddEventListener()
    {
        base.AddEventListener();
        // The OK button and the "Backg" object share one handler, so tapping the background closes
        // the panel just as the button does.
        UIEventListener.Get(_backBtn).onClick = this._BackBtnOnClick;
        UIEventListener.Get(_contentObj).onClick = this._BackBtnOnClick;
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();

    }
    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();

        _backBtn = transform.Find("OkBtn").gameObject;
        _backBtnLabel = _backBtn.transform.Find("Caption").GetComponent<UILabel>();
        
        // The caption text is text entry 117, fetched through _GetTextName.
        _backBtnLabel.text = _GetTextName(117);

        _dragPanel = transform.Find("Backg/Content").GetComponent<UIDragPanelOptimise>();
        _dragPanel2 = transform.Find("Backg/Content2").GetComponent<UIDragPanelOptimise>();

        _titleLabel = transform.Find( "Backg/Title/Title" ).GetComponent<UILabel>();

        _contentObj = transform.Find("Backg").gameObject;
    }

    public virtual void SetBackDele(UIDelegate.Dele backDele)
    {
        _OnBackBtnDel = backDele;
    }

    private void _BackBtnOnClick(GameObject go)
    {
        _Close();
    }

    private void _Close()
    {
        // If SetBackDele was never called, a click does nothing.
        if (_OnBackBtnDel != null)
        {
            _OnBackBtnDel();
        }
    }

    /// <summary>
    /// Waits one frame before it clears SceneLogicObjectManager.UIStartProcess.
    /// </summary>
    private System.Collections.IEnumerator _End_UI_FX_BattleStart_Effect()
    {
        yield return null;
        SceneLogicObjectManager.UIStartProcess = false;
    }

    private void _End_UI_FX_BattleStart()
    {
    }

    //--------------
    protected void _OnRefreshItemCallback(UIDragPanelOptimise dragPanel,int index, GameObject go, System.Object dataElement)
    {
        // Each list element is cast to string; a non-string element throws InvalidCastException.
        string data = (string)dataElement;
        go.transform.GetComponent<UILabel>().text = data;
    }

    //--------------
    private void _UpdateStrangerList(List<string> list)
    {
        // Only one drag panel is active at a time. _UpdateStrangerList2 does the reverse switch.
        _dragPanel2.gameObject.SetActive(false);
        _dragPanel.gameObject.SetActive(true);

        _dragPanel.Begin(list, _OnRefreshItemCallback, 5); // (int)row, (float)rowHeight = 0
    }

    public void SetData(ulong id)
    {
        // Each SetData call resets the countdown that RefleshCDTime steps down.
        _lastCdTime = 3;
        if (GameWorld.Instance.IsCaveSpace())
        {
            _titleLabel.text = _GetTextName(108);
            List<string> list = new List<string>();
            // Builds five entries from text ids 109 to 113 in order.
            for (int i=0;i<5;i++)
            {
                list.Add(_GetTextName(109+i));
            }

            _UpdateStrangerList(list);
        }else
        {
            _titleLabel.text = _GetTextName(107);
            List<string> list = new List<string>();

            // The ulong id is cast to uint for the star lookup and the database key, so only its
            // low 32 bits count.
            int star = LocalPlayerControler.Instance.GetStars((uint)id, false);
            uint desID = (uint)id;
            SpaceStruct desStruct = ViSealedDB<SpaceStruct>.Data(desID);
            // Adds one entry per star condition, taking the Name of that condition's
            // ContitionNode1 data.
            for (int i = 0; i < desStruct.StarConditionList.Length; i++)
            {
                StarConditionNodeList condition = desStruct.StarConditionList[i];
                bool isValid = i < star;
                list.Add(condition.ContitionNode1.Data.Name);
            }

            _UpdateStrangerList2(list);
        }
    }

    private float _lastCdTime = 3;
    public void RefleshCDTime()
    {
        // From 3, successive calls give 2, 1, 0, then -1, which resets to 1. After that the value
        // alternates between 0 and 1.
        _lastCdTime--;
        if(_lastCdTime<0)
        {
            _lastCdTime = 1;
        }
    }
    protected void _OnRefreshItemCallback2(UIDragPanelOptimise dragPanel, int index, GameObject go, System.Object dataElement)
    {
        string data = (string)dataElement;
        // Items in the second panel hold their label on a "Label" child, while items in the first
        // panel hold it on the item itself.
        go.transform.Find("Label").GetComponent<UILabel>().text = data;
    }
    private void _UpdateStrangerList2(List<string> list)
    {
        _dragPanel.gameObject.SetActive(false);
        _dragPanel2.gameObject.SetActive(true);

        _dragPanel2.Begin(list, _OnRefreshItemCallback2, 5); // (int)row, (float)rowHeight = 0
    }
}
