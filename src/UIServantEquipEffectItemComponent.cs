/*
 * Shows one equip effect entry in a list: its icon and name, plus whether the servant's suit rank
 * meets the effect's NeedSuitRank, and reports its effect to the owner through a callback when
 * clicked. The panel calls init, then SetData; UpdateSelectedView later scales the entry and picks
 * its label, depending on whether it is the chosen one.
 */
using UnityEngine;

public class UIServantEquipEffectItemComponent : MonoBehaviour
{
    private EquipEffectStruct equipEffectStruct;
    private int suitRank;
    private UILabel NameLabel;
    private UILabel TipLabel;
    private UILabel ActiveLabel;
    private UITexture IconTexture;
    /// <summary>
    /// Open means suitRank is at least NeedSuitRank: with a need of 3 and a rank of 2 the entry
    /// stays closed and TipLabel gets the effect's note.
    /// </summary>
    private bool isOpen = false;
    /// <summary>
    /// May be null, in which case a click does nothing.
    /// </summary>
    private OnClickItemCallBack onClickItemCallBack;
    public void init()
    {
        NameLabel = transform.Find("NameLabel").GetComponent<UILabel>();
        TipLabel = transform.Find("TipLabel").GetComponent<UILabel>();
        ActiveLabel = transform.Find("ActiveLabel").GetComponent<UILabel>();
        IconTexture = transform.Find("IconTexture").GetComponent<UITexture>();
        UIEventListener.Get(gameObject).onClick = _ItemOnClick;
    }

    /// <summary>
    /// 此方法必须实现，用于传递数据
    /// </summary>
    /// 
    public void SetData(EquipEffectStruct equipEffectStruct, int suitRank, OnClickItemCallBack callBack)
    {
        this.onClickItemCallBack = callBack;
        this.equipEffectStruct = equipEffectStruct;
        this.suitRank = suitRank;
        initView();
    }
    public delegate void OnClickItemCallBack(EquipEffectStruct equipEffectStruct);
    /// <summary>
    /// 此方法必须实现，用于创建界面
    /// </summary>
    public void initView()
    {
        // Both labels stay hidden until UpdateSelectedView marks this entry as selected.
        ActiveLabel.gameObject.SetActive(false);
        TipLabel.gameObject.SetActive(false);

        isOpen = false;
        if (equipEffectStruct.NeedSuitRank > this.suitRank)
        {
            TipLabel.text = equipEffectStruct.Note;
        }
        else 
        {
            isOpen = true;
        }

        string IconName = SysInfosVars.GetPNGFileName(equipEffectStruct.IconName);

        IconTexture.textureName = IconName;
        IconTexture.color = new Color(1, 1, 1);
        NameLabel.text = equipEffectStruct.Name;
    }

    void _ItemOnClick(GameObject go = null)
    {
        if (onClickItemCallBack != null)
        {
            onClickItemCallBack(equipEffectStruct);
        }
    }

    /// <summary>
    /// The selected entry is drawn at full scale and shows ActiveLabel if open, or TipLabel if not;
    /// every other entry is drawn at 0.8 scale with no label.
    /// </summary>
    public void UpdateSelectedView(int equipEffectId)
    {
        bool isSelected = false;
        if (this.equipEffectStruct.ID == equipEffectId)
        {
            isSelected = true;
        }

        if (isSelected)
        {
            gameObject.transform.localScale = Vector3.one;
            ActiveLabel.gameObject.SetActive(isOpen);
            TipLabel.gameObject.SetActive(!isOpen);
        }
        else
        {
            gameObject.transform.localScale = Vector3.one * 0.8f;
            ActiveLabel.gameObject.SetActive(false);
            TipLabel.gameObject.SetActive(false);
        }
    }
}
