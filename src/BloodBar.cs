/*
 * Per-character component that drives a head-up HP bar owned by the HP window's HUD component,
 * keyed by mCharacterID. Nearly every setter first checks that the HUD component (or the HP
 * window) exists, then forwards its value together with the ID; when that target is missing, the
 * call is dropped. While enabled, a coroutine keeps re-sending the bar position, placed either 1.5
 * units above the object or by a dummy offset captured at enable time. ReleaseBloodBar destroys
 * the bar and resets the ID to the error value, after which SetPosition returns early.
 */
using System.Collections;
using UnityEngine;


public class BloodBar : MonoBehaviour
{
    public GameObject mBloodDummyObject = null;
    /// <summary>
    /// Root minus dummy, captured in OnEnable. SetPosition subtracts it from the current root so
    /// the bar follows the dummy's original offset: with root (0,0,0) and dummy (0,2,0) the offset
    /// is (0,-2,0), and a later root at (5,0,0) puts the bar at (5,2,0).
    /// </summary>
    public Vector3 m_v3DisRootDummy = Vector3.zero;
    /// <summary>
    /// Format string whose {0} receives the name in SetName. SetColorStyle replaces it.
    /// </summary>
    private string _colorStyle = "[FFFFFF]{0}[-]";

    private bool _isEnemy = true;
    /// <summary>
    /// Last layer count passed to SetHPLayCount, re-sent to the HP window with the ID.
    /// </summary>
    private int _hpLayer = 1;
    /// <summary>
    /// Starts as the error ID. SetPosition does nothing until a real ID is assigned.
    /// </summary>
    public ulong mCharacterID = cCharacterManager.ErrorUniqueCharacterID;
    private int _hpSliderColor;
    static readonly uint mAutoSyncPositionRate = 5;

    void OnEnable()
    {
        // StartCoroutine runs the loop up to its first yield immediately, so the first SetPosition
        // happens before the dummy offset below is recomputed and uses the previous offset (zero
        // on first enable).
        StartCoroutine(AutoSyncPosition());

        if (null != mBloodDummyObject)
        {
            Vector3 rootPos = this.gameObject.transform.position;
            Vector3 dummyPos = mBloodDummyObject.transform.position;
            m_v3DisRootDummy = rootPos - dummyPos;

        }
    }
    /// <summary>
    /// Create bloodbar
    /// </summary>
    public void CreateBloodBar(HPStyleEnum type)
    {
        // The bar is created and then made visible in one step, both keyed by the current ID.
        if (AllWndInstance.Instance.HPWndWndInstance.HudComp != null)
        {
            AllWndInstance.Instance.HPWndWndInstance.HudComp.CreateHP(this.mCharacterID, type);
            this.ShowBar = true;
        }
    }

    public void SetShowHp(bool bIsShow)
    { 
        if (AllWndInstance.Instance.HPWndWndInstance.HudComp != null)
        {
            AllWndInstance.Instance.HPWndWndInstance.HudComp.SetShowHp(this.mCharacterID, bIsShow);
        }
    }

    public void SetColorStyle(string colorStyle, int type)
    {
        this._colorStyle = colorStyle;
        this._hpSliderColor = type;

        if (AllWndInstance.Instance.HPWndWndInstance.HudComp != null)
        {
            AllWndInstance.Instance.HPWndWndInstance.HudComp.SetHPStyle(this.mCharacterID, type);
        }
    }

    /// <summary>
    /// Only true is forwarded. Assigning false leaves any elite state unchanged.
    /// </summary>
    public bool Elite
    {
        set
        {
            if (value)
            {
                AllWndInstance.Instance.HPWndWndInstance.SetElite(this.mCharacterID, true);
            }
        }
    }
    public void SetElementType(int element)
    {
        AllWndInstance.Instance.HPWndWndInstance.SetElementType(this.mCharacterID, element);
    }

    /// <summary>
    /// Set bloodbar is show or not
    /// </summary>
    public void SetHPActive(bool bActive)
    {
        if (AllWndInstance.Instance.HPWndWndInstance.HudComp != null)
            AllWndInstance.Instance.HPWndWndInstance.HudComp.SetHPActive(mCharacterID, bActive);
    }
    /// <summary>
    /// This is guarded by the HP window itself, not its HUD component. Activating also resets the
    /// buff progress to 0 of 100, with a delta of 100 and a process time of 3.
    /// </summary>
    public bool ActivedBuff
    {
        set
        {
            if (AllWndInstance.Instance.HPWndWndInstance != null)
            {
                AllWndInstance.Instance.HPWndWndInstance.SetBuffActive(this.mCharacterID, value);
                if (value)
                {
                    AllWndInstance.Instance.HPWndWndInstance.SetProcessTime(this.mCharacterID, 3f);
                    AllWndInstance.Instance.HPWndWndInstance.SetBuffMaxValue(this.mCharacterID, 100);
                    AllWndInstance.Instance.HPWndWndInstance.SetBuffValue(this.mCharacterID, 0);
                    AllWndInstance.Instance.HPWndWndInstance.SetBuffDeltaValue(this.mCharacterID, 100);
                }
            }
        }
    }

    /// <summary>
    /// Same buff channel as ActivedBuff, but with a 0.5 process time and a caller-chosen value and
    /// max. No delta is set.
    /// </summary>
    public void SetUIEffectParameter(int _value, int _max)
    {
        if (AllWndInstance.Instance.HPWndWndInstance != null)
        {
            AllWndInstance.Instance.HPWndWndInstance.SetProcessTime(this.mCharacterID, 0.5f);
            AllWndInstance.Instance.HPWndWndInstance.SetBuffMaxValue(this.mCharacterID, _max);
            AllWndInstance.Instance.HPWndWndInstance.SetBuffValue(this.mCharacterID, _value);
        }
    }

    /// <summary>
    /// Set Max hp
    /// </summary>
    public void SetMaxHP(int _maxHP)
    {
        if (AllWndInstance.Instance.HPWndWndInstance.HudComp != null)
            AllWndInstance.Instance.HPWndWndInstance.HudComp.SetMaxHP(this.mCharacterID, _maxHP);
    }

    /// <summary>
    /// Set Current hp
    /// </summary>
    public void SetCurrentHP(int _hp)
    {
        // The boss HP on the battle window is updated as well. Each target is guarded separately,
        // so one can update while the other is missing.
        if (AllWndInstance.Instance.HPWndWndInstance.HudComp != null)
            AllWndInstance.Instance.HPWndWndInstance.HudComp.SetHP(this.mCharacterID, _hp);

        if (AllWndInstance.Instance.BattleWndInstance.HudComp != null)
            AllWndInstance.Instance.BattleWndInstance.HudComp.SetBossHP(this.mCharacterID, _hp);
    }

    /// <summary>
    /// Set position
    /// </summary>
    public void SetPosition()
    {
        // Skips released or never-assigned bars so no position is sent for the error ID.
        if (mCharacterID == cCharacterManager.ErrorUniqueCharacterID)
        {
            return;
        }
        if (AllWndInstance.Instance.HPWndWndInstance.HudComp != null)
        {
            if (null == mBloodDummyObject)
            {
                Vector3 hudPos = this.gameObject.transform.position;
                // Without a dummy, the bar sits a fixed 1.5 units above the object's pivot.
                hudPos.y += 1.5f;
                AllWndInstance.Instance.HPWndWndInstance.HudComp.SetPosition(this.mCharacterID, hudPos);
            }
            else
            {
                Vector3 hudPos = this.gameObject.transform.position - m_v3DisRootDummy;
                AllWndInstance.Instance.HPWndWndInstance.HudComp.SetPosition(this.mCharacterID, hudPos);
            }
        }
    }

    /// <summary>
    /// Set hp lay count
    /// </summary>
    public void SetHPLayCount(int layCount)
    {
        _hpLayer = layCount;
        if (AllWndInstance.Instance.HPWndWndInstance.HudComp != null)
            AllWndInstance.Instance.HPWndWndInstance.SetHPLayerCount(this.mCharacterID, this._hpLayer);
    }

    /// <summary>
    /// Set character name
    /// </summary>
    public void SetName(string _name)
    {
        // For example, the default style and name "A" give "[FFFFFF]A[-]". The slider colour from
        // the last SetColorStyle (0 if never set) is re-applied along with the name.
        string strName = string.Format(this._colorStyle, _name);
        if (AllWndInstance.Instance.HPWndWndInstance.HudComp != null)
        {
            AllWndInstance.Instance.HPWndWndInstance.HudComp.SetCharacterName(this.mCharacterID, strName);
            AllWndInstance.Instance.HPWndWndInstance.SetHPStyle(this.mCharacterID, _hpSliderColor);
        }

    }
    public void SetTitle(string _title)
    {
		if (AllWndInstance.Instance.HPWndWndInstance.HudComp != null)
		{
            // The title is formatted into text entry 164 from the UI text table, which must
            // contain a {0} placeholder.
            string strTemp = ViSealedDB<UITextStruct>.Data(164).Name;
            strTemp = string.Format(strTemp, _title);
			AllWndInstance.Instance.HPWndWndInstance.HudComp.SetTitle(this.mCharacterID, strTemp);
		}
    }

    /// <summary>
    /// Release bloodbar
    /// </summary>
    public void ReleaseBloodBar()
    {
        if (AllWndInstance.Instance.HPWndWndInstance.HudComp != null)
        {
            // The position coroutine is stopped before the bar is destroyed, so no later
            // SetPosition targets a destroyed bar. Nothing here runs when the HUD component is
            // missing.
            this.StopAllCoroutines();
            AllWndInstance.Instance.HPWndWndInstance.HudComp.Destroy(this.mCharacterID);
			this.mCharacterID = cCharacterManager.ErrorUniqueCharacterID;
            mBloodDummyObject = null;
        }
    }

    /// <summary>
    /// Show bar
    /// </summary>
    public bool ShowBar
    {
        set
        {
            if (AllWndInstance.Instance.HPWndWndInstance.HudComp != null)
                AllWndInstance.Instance.HPWndWndInstance.HudComp.SetActive(this.mCharacterID, value);
        }
    }

    IEnumerator AutoSyncPosition()
    {
        // Runs until ReleaseBloodBar stops it or Unity stops the object's coroutines.
        while (true)
        {
            SetPosition();
            yield return mAutoSyncPositionRate;
        }
    }
}
