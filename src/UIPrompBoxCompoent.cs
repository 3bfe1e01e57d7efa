/*
 * Two-button prompt box whose OK action depends on a numeric type set through SetData. Cancel, and
 * OK after its action, both call Back on the controller's parent.
 */
using UnityEngine;
public class UIPrompBoxCompoent : BaseWinPanel
{
    public delegate void OkBtnOnClick();

    /// <summary>
    /// Invoked by OK only when the type is 6.
    /// </summary>
    public OkBtnOnClick okBtnOnClick;

	private GameObject _okBtn;
	private GameObject _canelBtn;
	private UILabel _titleName;
	private UILabel _content;
    //type 取值 ： 1.购买竞技场挑战次数  2.清除竞技场cd时间 3.刷新竞技场商店 8.普通商店刷新 
    private int type;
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
        _okBtn = transform.Find("Board/Buttons/Ok").gameObject;
        _canelBtn = transform.Find("Board/Buttons/Canel").gameObject;
        _titleName = transform.Find("Board/Title/Title").GetComponent<UILabel>();
        _content = transform.Find("Board/Title/Name").GetComponent<UILabel>();

		// HACK！！！
		transform.localPosition = new UnityEngine.Vector3(0, 0, -1000);
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(_okBtn).onClick = _OkBtnOnClick;
        UIEventListener.Get(_canelBtn).onClick = _CanelBtnOnClick; 
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    private void _Bind()
    { 
 
    }

    /// <summary>
    /// Types 1, 2, 3 and 8 send arena or shop requests for the local player. Type 6 runs
    /// okBtnOnClick if one is set. Any other type, including the default 0 before SetData, does
    /// nothing beyond closing.
    /// </summary>
    void _OkBtnOnClick(GameObject go)
    {
        if (type == 1)
            PlayerCellInvoker.BuyArenaCount(Player.LocalPlayer);
        else if (type == 2)
            PlayerCellInvoker.ClearArenaCD(Player.LocalPlayer);
        else if (type == 3)
            PlayerCellInvoker.RefreshArenaShop(Player.LocalPlayer);
        else if (type == 6)
        {
            if (okBtnOnClick != null)
                okBtnOnClick();
        }
        else if (type == 8)
			PlayerCellInvoker.RefreshNormalShop(Player.LocalPlayer);

        _GetController().GetParent ().Back();
    }

    void _CanelBtnOnClick(GameObject go)
    {
        _GetController().GetParent().Back();
    }

    /// <summary>
    /// Must run before OK is pressed, because the type chosen here decides the action.
    /// </summary>
    public void SetData(int type,string title, string dec)
    {
        _titleName.text = title;
        _content.text = dec;
        this.type = type;
    }
}
