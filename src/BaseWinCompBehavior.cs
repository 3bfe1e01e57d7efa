/*
 * Base MonoBehaviour for window components that show and hide their own GameObject, with an
 * optional close button wired to Hide during Init. It also provides display helpers.
 * LastTimeHandle picks one time unit for a duration and formats a text row with the count.
 * RankNumHandle shows a sprite for ranks 1 to 3 and a number label otherwise. BoxIconHandle builds
 * a chest sprite name from a box level and an open state. Text comes from ViSealedDB<UITextStruct>
 * rows keyed by id.
 */
using System;
using UnityEngine;

public class BaseWinCompBehavior : MonoBehaviour
{
    #region Unity Editor Variable

    /// <summary>
    /// Optional; when it is assigned in the editor, Init makes a click on it call Hide.
    /// </summary>
    public GameObject CloseBtnObj;
    #endregion

    #region Variable

    /// <summary>
    /// Caches filled on first access by MyGameObj and MyTransform.
    /// </summary>
    private GameObject mGameObj;
    private Transform mTrans;

    #endregion

    #region Unity Function

    #endregion


    #region Custom Event

    /// <summary>
    /// 第一名图片名 DiYiMing
    /// </summary>
    private string FirstName = "DiYiMing";
    /// <summary>
    /// 第二名图片名 DiErMing
    /// </summary>
    private string SecondName = "DiErMing";
    /// <summary>
    /// 第三名图片名 DiSanMing
    /// </summary>
    private string ThirdName = "DiSanMing";


    // 小宝箱
    private string lowRewardBoxClose = "box_0_0";
    private string lowRewardBoxFull = "box_0_1";
    private string lowRewardBoxEmpt = "box_0_2";

    // 中宝箱
    private string betterRewardBoxClose = "box_1_0";
    private string betterRewardBoxFull = "box_1_1";
    private string betterRewardBoxEmpt = "box_1_2";

    // 大宝箱
    private string bestRewardBoxClose = "box_2_0";
    private string bestRewardBoxFull = "box_2_1";
    private string bestRewardBoxEmpt = "box_2_2";

    /// <summary>
    /// The values 0, 1 and 2 match the digit BoxOpenHandle appends to the sprite prefix.
    /// </summary>
    public enum BoxOpenStyle
    {
        close = 0,
        full = 1,
        empty = 2
    }

    /// <summary>
    /// Levels 1 to 3 map to the prefixes box_0_, box_1_ and box_2_ in BoxIconHandle; None maps to
    /// an empty prefix.
    /// </summary>
    public enum BoxStyle
    {
        //宝箱级别 None为没有 其他三个见名知意
        None = 0,
        lowBox = 1,
        betterBox = 2,
        bestBox = 3
    }

    #endregion

    #region Public Methods

    #endregion

    #region Private Methods
    
    /// <summary>
    /// The close button only works after Init has been called. Its handler is assigned with =,
    /// which replaces any onClick set earlier on that listener.
    /// </summary>
    public virtual void Init()
    {
        if (CloseBtnObj != null)
        {
            UIEventListener.Get(CloseBtnObj).onClick = ((GameObject go) =>
            {
                // Calls the virtual Hide, so a subclass override runs when the button is clicked.
                Hide();
            });
        }
    }

    public virtual void Hide()
    {
        MyGameObj.SetActive(false);
    }

    public virtual void Show()
    {
        MyGameObj.SetActive(true);
    }

    /// <summary>
    /// 获取标签名
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    protected virtual string _GetTextName(int id)
    {
        return ViSealedDB<UITextStruct>.Data(id).Name;
    }
    /// <summary>
    /// 获取标签说明
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    protected virtual string _GetTextNote(int id)
    {
        return ViSealedDB<UITextStruct>.Data(id).Note;
    }
    #region singleton

    

    /// <summary>
    /// 自身GameObject
    /// </summary>
    public GameObject MyGameObj
    {
        // mGameObj is filled on the first read and returned from the cache afterwards; MyTransform
        // does the same with mTrans.
        get
        {
            if (mGameObj == null)
            {
                mGameObj = gameObject;
            }
            return mGameObj;
        }
    }

    /// <summary>
    /// 自身Transform
    /// </summary>
    public Transform MyTransform
    {
        get
        {
            if (mTrans == null)
            {
                mTrans = transform;
            }
            return mTrans;
        }
    }

    #endregion

    #region sendData

    #endregion

    #region Receive Network Data

    #endregion

    #region 通用类静态方法
    /// <summary>
    /// 增加时间改变到秒
    /// 当时间不足1分钟 显示给玩家秒为单位
    /// 当时间大于1分钟不足1小时 显示给玩家分为单位
    /// 当时间大于1小时不足1天 显示给玩家小时为单位
    /// 当时间大于1天 显示给玩家按照天为单位
    /// </summary>
    /// <param name="second"></param>
    public string LastTimeHandle(int second)
    {
        // Picks the largest unit that fits the duration and rounds up within it. For example, 59
        // gives 59 under the under-a-minute id, 61 gives CeilToInt(61/60f)=2 minutes, 3601 gives 2
        // hours, and 90000 gives 2 days. A negative input falls into the first branch and is shown
        // unchanged.
        int unitCount = 0;
        int unitTextId = 0;
        if (second < 60)
        {
            unitCount = second;
            unitTextId = 103830;
        }
        else if (second >= 60 && second < 3600)
        {
            // Dividing by 60f keeps the division in floats; integer division would drop the
            // remainder before CeilToInt could round it up.
            unitCount = Mathf.CeilToInt(second / 60f);
            unitTextId = 103820;
        }
        else if (second >= 3600 && second < 24 * 3600)
        {
            unitCount = Mathf.CeilToInt(second / 3600f);
            unitTextId = 103810;
        }
        else if (second >= 24 * 3600)
        {
            // By this point the condition always holds, since smaller values were handled above,
            // so int input never leaves unitTextId at 0.
            unitCount = Mathf.CeilToInt(second / (24 * 3600f));
            unitTextId = 103800;
        }




        // The text found under unitTextId must hold a {0} placeholder for the count.
        return string.Format(_GetTextName(unitTextId), unitCount);
    }
    /// <summary>
    /// 增加时间改变到秒
    /// 当时间不足1分钟 显示给玩家秒为单位
    /// 当时间大于1分钟不足1小时 显示给玩家分为单位
    /// 当时间大于1小时不足1天 显示给玩家小时为单位
    /// 当时间大于1天 显示给玩家按照天为单位
    /// </summary>
    /// <param name="theDateTime"></param>
    public string LastTimeHandle(DateTime theDateTime)
    {
        // Treats the DateTime as a duration counted from DateTime.MinValue: whole days come from
        // Ticks, then Hour, Minute and Second are checked in turn.
        int unitCount = 0;
        int unitTextId = 0;

        /// 解释规则为 离差是1天零1小时(25小时)----解释为1天----在天级别
        /// 如果离差是 1小时零1分钟(61分钟)----解释为1小时----在小时级别
        /// 如果离差是 1分钟零1秒(61秒)----解释为1分钟----在分钟级别
        /// 如果离差是 0天0小时0分钟1秒----解释为1秒----在秒级别

        if (theDateTime.Ticks / TimeSpan.TicksPerDay > 0)
        {
            // Whole days are truncated rather than rounded up, unlike the int overload, so 1 day
            // 23 hours shows as 1 day.
            unitCount = (int)(theDateTime.Ticks / TimeSpan.TicksPerDay);
            unitTextId = 103800;
        }
        else if (theDateTime.Hour > 0)
        {
            // Reached only when the day count is 0, so Hour is 1 to 23 and any minutes and seconds
            // are dropped; 1:59:00 shows as 1.
            unitCount = theDateTime.Hour;
            unitTextId = 103810;
        }
        else if (theDateTime.Minute > 0)
        {
            unitCount = theDateTime.Minute;
            unitTextId = 103820;
        }
        else if (theDateTime.Second > 0)
        {
            unitCount = theDateTime.Second;
            unitTextId = 103830;
        }

        // If no branch matched, unitTextId stays 0 and the text for id 0 is used.
        return string.Format(_GetTextName(unitTextId), unitCount);
    }



    /// <summary>
    /// 设置排名图片资源或文字 小于三名设置图片 大于三名的显示直接数字
    /// </summary>
    public void RankNumHandle(int RankNum, UISprite RankNumSprite, UILabel RankNumLb)
    {
        // Ranks above 3 show the label with the number. Ranks 1, 2 and 3 show the matching sprite.
        // Zero or a negative rank activates the sprite with its previous spriteName and only logs
        // a warning.
        if (RankNum > 3)
        {
            RankNumLb.gameObject.SetActive(true);
            RankNumLb.text = RankNum.ToString();
            RankNumSprite.gameObject.SetActive(false);
        }
        else
        {
            RankNumSprite.gameObject.SetActive(true);
            RankNumLb.gameObject.SetActive(false);
            if (RankNum == 1)
            {
                RankNumSprite.spriteName = FirstName;
            }
            else if (RankNum == 2)
            {
                RankNumSprite.spriteName = SecondName;
            }
            else if (RankNum == 3)
            {
                RankNumSprite.spriteName = ThirdName;
            }
            else
            {
                Debug.LogWarning("the Data Error theRankNum: " + RankNum);
            }
        }
    }

    /// <summary>
    /// 设置显示不同类型宝箱
    /// </summary>
    /// <param name="theBoxStyle">想显示的宝箱类型</param>
    /// <param name="theOpenStyle">想显示宝箱的状态</param>
    /// <param name="theBoxIcon">要设置哪一个宝箱图标</param>
    protected void BoxIconHandle(BoxStyle theBoxStyle, BoxOpenStyle theOpenStyle, UISprite theBoxIcon)
    {
        // The prefix stays empty for None or any unlisted level, so the final name is just the
        // state digit, such as "0".
        string spriteName = string.Empty;
        switch (theBoxStyle)
        {
            case BoxStyle.lowBox:
                spriteName = "box_0_";
                break;
            case BoxStyle.betterBox:
                spriteName = "box_1_";
                break;
            case BoxStyle.bestBox:
                spriteName = "box_2_";
                break;
            default:
                break;
        }
        BoxOpenHandle(spriteName, theOpenStyle, theBoxIcon);
    }
    /// <summary>
    /// Appends the state digit to the prefix, so betterBox with empty gives "box_1_" + "2" =
    /// "box_1_2". An unlisted state leaves sName empty, and the empty name is still assigned to the
    /// sprite.
    /// </summary>
    private void BoxOpenHandle(string theSpriteName, BoxOpenStyle theOpenStyle, UISprite theBoxIcon)
    {
        string sName = string.Empty;
        switch (theOpenStyle)
        {
            case BoxOpenStyle.close:
                sName = theSpriteName + "0";
                break;
            case BoxOpenStyle.full:
                sName = theSpriteName + "1";
                break;
            case BoxOpenStyle.empty:
                sName = theSpriteName + "2";
                break;
            default:
                break;
        }

        theBoxIcon.spriteName = sName;
    }
    #endregion

    #endregion

    #region Enum

    #endregion


}
