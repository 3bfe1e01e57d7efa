/*
 * A detail panel showing an introduction text, a gather-way label, a fragment progress bar and two
 * buttons. AddReference looks up every child widget and sets their fixed captions. It must run
 * before AddEventListener, which attaches click handlers to the buttons it found. The combine
 * button raises OnComBinDele with _selectIndex once gotNum reaches requriedNum, and otherwise
 * opens the touch notice window. The gather button opens the same notice window with a title and
 * an empty message.
 */
using UnityEngine;

public class WeaponUnCombinedDetailComponent : UIRoleBoardLeftBase
{
    /// <summary>
    /// Receives _selectIndex when the combine button passes its count check.
    /// </summary>
    public UIDelegate.Dele<int> OnComBinDele;

    private GameObject          _combinBtn;
    private GameObject          _goGatherObj;   // 前往采集点
    private RoleSPDampTemplete  _chipProcessCompoent;

    private UILabel             _gatherTypeCaption;
    private UILabel             _gatherTypeLabel;
    /// <summary>
    /// Both counts start at 0, so while they are equal the combine check lets the call through.
    /// </summary>
    private int                 requriedNum = 0;
    private int                 gotNum = 0;
    private UILabel             _introduceCaption;
    private UILabel             _introduceLabel;
    /// <summary>
    /// This index starts at 1 and is the value handed to OnComBinDele.
    /// </summary>
    private int _selectIndex = 1;

    public WeaponUnCombinedDetailComponent() 
    {
    }
    #region override

    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(_combinBtn).onClick = _CombinBtnOnClick;
        UIEventListener.Get(_goGatherObj).onClick   = _GoGahterTypeOnClic;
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
        // The child named Return is the combine button, while RoadTemp/Return is the gather
        // button.
        _combinBtn = base.transform.Find("Return").gameObject;
        _goGatherObj   = base.transform.Find("RoadTemp/Return").gameObject;
        _chipProcessCompoent = base.transform.Find("FragCnt").GetComponent<RoleSPDampTemplete>();
        // The fragment bar is shown full, at 1 of a maximum of 1.
        _chipProcessCompoent.Show();
        _chipProcessCompoent.SetMaxValue(1);
        _chipProcessCompoent.SetValue(1);


        _gatherTypeCaption = base.transform.Find("RoadTemp/Caption").GetComponent<UILabel>();
        _gatherTypeLabel = base.transform.Find("RoadTemp/Label").GetComponent<UILabel>();
        _introduceCaption = base.transform.Find("Introduce/Caption").GetComponent<UILabel>();
        _introduceLabel = base.transform.Find("Introduce/Label").GetComponent<UILabel>();
        // Captions are fixed texts and are set once here, after all labels have been found.
        _SetCaptions();
    }


    public override void SetData(ulong id)
    {
        base.SetData(id);

    }

    /// <summary>
    /// Does nothing in this class; subclasses can override it.
    /// </summary>
    public virtual void SetItem(int id)
    {

    }


    #endregion
    #region private function 
    private void _Bind()
    {
       // 设置描述
        _SetIntroduce();

        // The gather-way label always gets text 135, the same text used as the gather notice
        // title.
        _SerGatherWay();


    }

    private void _SetCaptions()
    {
        _SetIntroduceCaption();

        _SetCombinBtnCaption();
        _SetGoBtnCaption();
    }

    private void _SetCombinBtnCaption()
    {
        Transform caption = _combinBtn.transform.Find("Caption");
        caption.GetComponent<UILabel>().text = _GetTextName(96);
    }

    private void _SetGoBtnCaption()
    {
        Transform caption = _goGatherObj.transform.Find("Caption");
        caption.GetComponent<UILabel>().text = _GetTextName(131);
    }

    private void _GoGahterTypeOnClic(GameObject go)
    {
        string title = _GetTextName(135);
        // The notice gets an empty message, with text 135 as its title.
        string message = string.Empty;
        // The touch notice window is activated before its instance is given the message;
        // _CombinBtnOnClick follows the same order.
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(message, title);
    }

	//------------------------------------------
	//  合成按钮点击事件
	//------------------------------------------

    private void _CombinBtnOnClick(GameObject go)
    {
        // With gotNum 2 and requriedNum 3 this shows notice text 308 and returns; at 3 of 3 it
        // goes on to the delegate.
        if (gotNum < requriedNum)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(308));
            return;
        }
        // Nothing more happens if no listener is attached.
        if (OnComBinDele != null)
        {
            OnComBinDele(_selectIndex);
        }
    }

    private void _SetIntroduceCaption()
    {
        _introduceCaption.text = _GetTextName(130);
    }
    private void _SetIntroduce()
    {
        // The note comes from whatever ArtiFactStruct _GetWeaponStruct returns, so a subclass
        // override changes the text shown here.
        _introduceLabel.text = _GetWeaponStruct().Note;
    }
    private void _SerGatherWay()
    {
        _gatherTypeLabel.text = _GetTextName(135);
    }
    protected virtual ArtiFactStruct _GetWeaponStruct()
    {
        // This base version reads entry 0 of the ViSealedDB<ArtiFactStruct> table.
        return ViSealedDB<ArtiFactStruct>.Data(0);
    }

    #endregion

}
