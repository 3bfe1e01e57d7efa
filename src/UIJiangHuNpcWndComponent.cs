/*
 * View for the NPC detail panel: AddReference finds its buttons, texture and labels by fixed child
 * paths under AnchorCenter. AddEventListener wires the buttons to click handlers, and SetData
 * stores the stronghold ID. All three buttons lead to the same back action, which destroys this
 * resident window and plays a UI sound.
 */
using UnityEngine;

public class UIJiangHuNpcWndComponent : BaseWinPanel
{
    /// <summary>
    /// Stronghold whose NPC is shown; SetData sets it.
    /// </summary>
    private int strongholdId = 0;

    private GameObject BackBtn;
    private GameObject JuDianBtn;
    private GameObject DaGongBtn;

    private UITexture NpcTexture;
    private UILabel NameLabel;
    private UILabel DescLabel; 

    public override void AddReference()
    {
        base.AddReference();

        // These paths must match the prefab hierarchy; a missing child makes Find return null, and
        // the following .gameObject or GetComponent call then throws.
        BackBtn = transform.Find("AnchorCenter/CloseBtn").gameObject;
        JuDianBtn = transform.Find("AnchorCenter/JuDianBtn").gameObject;
        DaGongBtn = transform.Find("AnchorCenter/DaGongBtn").gameObject;

        NpcTexture = transform.Find("AnchorCenter/NpcTexture").GetComponent<UITexture>();
        NameLabel = transform.Find("AnchorCenter/NameLabel").GetComponent<UILabel>();
        DescLabel = transform.Find("AnchorCenter/DescLabel").GetComponent<UILabel>();

        transform.localPosition = new Vector3(0, 0, -1000);//强制升起来
    }


    /// <summary>
    /// Needs AddReference to have run first, since it uses the buttons found there.
    /// </summary>
    public override void AddEventListener()
    {
        base.AddEventListener();

        UIEventListener.Get(BackBtn).onClick = _BackBtnOnClick;
        UIEventListener.Get(JuDianBtn).onClick = _JuDianBtnOnClick;
        UIEventListener.Get(DaGongBtn).onClick = _DaGongBtnOnClick;
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    //需要去掉监听属性的函数调用
    public void SetData(int strongholdId)
    {
        this.strongholdId = strongholdId;
        initView();//外调必须加
    }

    //加属性监听，需要在监听数据变化的时候调用
    private void addPropertyListener()
    {
        removePropertyListener();

    }

    private void removePropertyListener()
    {
      
    }

    public override void DeleteEventListener()
    {
        base.DeleteEventListener();

        removePropertyListener();//属性监听是动态的，所以DeleteEventListener也移除属性监听
    }


    //动态显示初始化
    private void initView()
    {



      



    }

   

  
    /// <summary>
    /// Destroys this window through the window manager by its own module ID. The GameObject
    /// argument is not used, which is why the other handlers can pass null.
    /// </summary>
    private void _BackBtnOnClick(GameObject go)
    {
        cWndManager.Instance.OutCallDestoryResidentWnd(_GetController().mWndModule);

        //返回声音
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[24], 150);
    }

    /// <summary>
    /// The stronghold button currently closes the window just like the back button.
    /// </summary>
    private void _JuDianBtnOnClick(GameObject go)
    {
        _BackBtnOnClick(null);
    }

    /// <summary>
    /// The work button also closes the window just like the back button.
    /// </summary>
    private void _DaGongBtnOnClick(GameObject go)
    {
        _BackBtnOnClick(null);
    }
}
