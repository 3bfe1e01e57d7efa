/*
 * Drives one level node on a chapter map. init caches the child widgets and hooks up the icon
 * click and the letter button, so it must run before SetData. SetData stores the chapter, parent
 * window and node, gets the level id from the parent window, and rebuilds the view. With a nonzero
 * id, the view reads level config and player progress to choose the icon, stars, highlight effect,
 * portrait, talk bubble and letter button. With id zero it shows a placeholder icon and clears the
 * click handler. A click on an open level opens level info, and a click on a locked one shows why
 * it is locked.
 */
using UnityEngine;

public class UILevelSectionComponent : MonoBehaviour
{
    //小节父窗口
    private UILevelChapterWndComponent _wndComponent;

    //本小节数据
    public StorySpaceStruct.SpaceNode Data;

    //本小节星星数
    public int starGotCount;

    //当前关卡ID
    private uint _levelId;
    /// <summary>
    /// Read-only outside; only SetData assigns the backing field.
    /// </summary>
    public uint LevelId
    {
        get
        {
            return _levelId;
        }
    }

    public int chapterId;

    private GameObject Stars;

    private GameObject effectObj;

    private UISprite IconSprite;

    private UITexture HeadIconSprite;

    private SpaceStruct spaceStruct;

    private UILevelTalkContainerComponent TalkContainerComponent;

    private bool isOpen;

    private bool isBigLevel;

    private UIButton btnLetter;

    //初始化
    public virtual void init()
    {
        // Children are looked up by exact name; if one is missing, Find returns null and the
        // chained call throws.
        IconSprite = this.transform.Find("Icon").GetComponent<UISprite>();
        HeadIconSprite = this.transform.Find("HeadIcon").GetComponent<UITexture>();
        Stars = this.transform.Find("Stars").gameObject;
        effectObj = this.transform.Find("EffectObj").gameObject;
        btnLetter = transform.Find("Btn_Letter").GetComponent<UIButton>();

        // An existing container component is used as is; only a freshly added one gets init called
        // here.
        TalkContainerComponent = transform.Find("TalkContainer").GetComponent<UILevelTalkContainerComponent>();
        if (TalkContainerComponent == null)
        {
            TalkContainerComponent = transform.Find("TalkContainer").gameObject.AddComponent<UILevelTalkContainerComponent>();
            TalkContainerComponent.init();
        }

        // Assigning onClick replaces any earlier handler, so calling init again does not stack
        // clicks.
        UIEventListener.Get(IconSprite.gameObject).onClick = _IconOnClick;

        // EventDelegate.Set replaces the button's delegate list with this single handler.
        EventDelegate.Set(btnLetter.onClick, this.onClickLetterButton);
    }

    //设置小节数据
    public virtual void SetData(StorySpaceStruct.SpaceNode data, UILevelChapterWndComponent cmp,int chapterId, int index, int maxUnLockSlot)
    {
        this.chapterId = chapterId;
        _wndComponent = cmp;
        Data = data;
        // Zero sends initView down the placeholder branch, which has no click and no level data.
        _levelId = (uint)_wndComponent.LevelId(Data, CHAPTER_TYPE.CHAPTER_NONE);

        initView(index,maxUnLockSlot);
    }

    private void initView(int index, int maxUnLockSlot)
    {
        // Everything optional is switched off first, so a node reused with new data keeps nothing
        // from its previous level.
        Stars.SetActive(false);
        effectObj.SetActive(false);
        btnLetter.gameObject.SetActive(false);

        if (_levelId > 0)
        {
            spaceStruct = ViSealedDB<SpaceStruct>.Data(_levelId);
            // Big levels differ in icon set, stars, effect size, portrait and talk bubble.
            isBigLevel = spaceStruct.IsBigSpace > 0;

            isOpen = LocalPlayerControler.Instance.IsSpaceOpen(_levelId, true);

            starGotCount = LocalPlayerControler.Instance.GetStars(_levelId, false);

            // showStar reads spaceStruct, so it must run after the config lookup above.
            showStar();

            // Six icon sprites are possible: for big or small nodes, one each for elite-open,
            // normal-open and locked.
            if (isBigLevel)
            {
                if (isOpen)
                {
                    if(_wndComponent.IsEitleMode())
                    {
                        IconSprite.spriteName = "JingYingTouXiangDi";
                    }
                    else
                    {
                        IconSprite.spriteName = "PuTongTouXiangDi";
                    }
                    
                }
                else
                {
                    IconSprite.spriteName = "WeiKaiQiTouXiangDi";
                }
            }
            else
            {
                if (isOpen)
                {
                    if (_wndComponent.IsEitleMode())
                    {
                        IconSprite.spriteName = "JingYingXiaoDian";
                    }
                    else
                    {
                        IconSprite.spriteName = "PuTongXiaoDian";
                    }
                }
                else
                {
                    IconSprite.spriteName = "WeiKaiQiXiaoDi";
                }
            }
            // Resizes the widget to the chosen sprite, since the sprites have different sizes.
            IconSprite.MakePixelPerfect();

            // The highlight effect marks open levels with no stars yet; big nodes get scale 85 at
            // (3,4), small ones scale 60 at (3,0).
            if (isOpen && starGotCount == 0)
            {
                effectObj.SetActive(true);
                if (isBigLevel)
                {
                    effectObj.transform.localScale = Vector3.one*85;
                    effectObj.transform.localPosition = new Vector3(3, 4, 0);
                }
                else
                {
                    effectObj.transform.localScale = Vector3.one * 60;
                    effectObj.transform.localPosition = new Vector3(3, 0, 0);
                }

            }

            // Portrait and bubble start hidden and are shown only on big levels below.
            HeadIconSprite.gameObject.SetActive(false);
            TalkContainerComponent.gameObject.SetActive(false);

            if (isBigLevel)
            {
                // An empty HeroTalkHead means no portrait; otherwise the texture name is
                // "UINPCBIG_" plus that value.
                if (spaceStruct.HeroTalkHead != string.Empty)
                {
                    HeadIconSprite.gameObject.SetActive(true);
                    HeadIconSprite.mainTexture = UICommonItemHeadComponent.GetHeroPortraitTexture("UINPCBIG_" + spaceStruct.HeroTalkHead);

                    if (isOpen)
                    {
                        // A null material restores normal drawing; the grey material marks a
                        // locked level.
                        HeadIconSprite.material = null;
                    }
                    else
                    {
                        HeadIconSprite.material = UICommonItemHeadComponent.GreyMat;
                    }
                }

                // The bubble appears only on the level the parent window names in
                // NeedShowTalkSpace. Activating it fires the container's OnEnable, and SetData
                // then restarts the same pop-in animation from scale zero.
                if (_wndComponent.NeedShowTalkSpace != null && _wndComponent.NeedShowTalkSpace.SpaceID == _levelId)
                {
                    TalkContainerComponent.gameObject.SetActive(true);
                    TalkContainerComponent.transform.localScale = Vector3.zero;
                    TalkContainerComponent.SetData(_wndComponent.NeedShowTalkSpace);
                }
            }

            // Runs last because it depends on isOpen and starGotCount set above.
            parseLetterShow();
        }
        else
        {
            UIEventListener.Get(IconSprite.gameObject).onClick = null;

            // Example: with maxUnLockSlot 3, indexes 0 to 2 get the first sprite and index 3 gets
            // the locked one.
            if(index < maxUnLockSlot)
            {
                IconSprite.spriteName = "JingYingTouXiangDi";
            }
            else
            {
                IconSprite.spriteName = "WeiKaiQiTouXiangDi";
            }
            IconSprite.MakePixelPerfect();
            // The half scale is applied after MakePixelPerfect, which would otherwise reset the
            // size.
            IconSprite.transform.localScale = Vector3.one*0.5f;
        }
    }

    /// <summary>
    /// Open levels switch the chapter window to level info and record this level's stars, chapter
    /// and display state on it. For locked levels, a required previous level takes priority, and
    /// its name is formatted into text entry 671. Otherwise a player below NeedLevel gets text
    /// entry 670 with the required level. If neither applies, nothing is shown.
    /// </summary>
    private void _IconOnClick(GameObject go)
    {
        if (isOpen)
        {
            AllWndInstance.Instance.LevelChapterWndInstance.SwitchToChild(WndModuleDefine.WNDMODULE.WND_LevelInfo);
            AllWndInstance.Instance.LevelInfoWndInstance.SetData(_levelId);
            SoundManager.Instance.PlayButtonClickSound();

            AllWndInstance.Instance.LevelChapterWndInstance.LastLevelStar = starGotCount;
            AllWndInstance.Instance.LevelChapterWndInstance.LastChapterId = chapterId;
            AllWndInstance.Instance.LevelChapterWndInstance.LastChapterType = this._wndComponent.ShowState;
        }
        else
        {
            SpaceStruct spaceStruct = ViSealedDB<SpaceStruct>.Data(_levelId);
            uint preLevelId = LocalPlayerControler.Instance.SpaceReqPreLevelPass(_levelId);

            if (preLevelId > 0)
            {
                SpaceStruct preSpaceStruct = ViSealedDB<SpaceStruct>.Data(preLevelId);
                string strPass = string.Format(ViSealedDB<UITextStruct>.Data(671).Name, preSpaceStruct.Name);
                // The notice window is activated before ShowMessage is called on its instance.
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, strPass);
            }
            else
            {
                int levelLimit = spaceStruct.NeedLevel;
                if (levelLimit > 0)
                {
                    if (Player.LocalPlayer.Property.Level.Value < levelLimit)
                    {
                        string strPass = string.Format(ViSealedDB<UITextStruct>.Data(670).Name, levelLimit);
                        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, strPass);
                    }
                }
            }
        }
    }

    //显示星星
    public void showStar()
    {
        // Stars show only on big levels with at least one star. Star0 to Star2 are lit while i is
        // less than the count, so 2 stars light Star0 and Star1 and grey Star2. Counts above 3
        // light all three.
        if(spaceStruct.IsBigSpace>0 && starGotCount > 0)
        {
            Stars.SetActive(true);
            for (int i = 0; i < 3; i++)
            {
                UISprite img = Stars.transform.Find("Star" + i).GetComponent<UISprite>();
                if (i < starGotCount)
                {
                    img.spriteName = "XingXingLiang";
                }
                else
                {
                    img.spriteName = "XingXingHuiSe";
                }
            }
        }
        else
        {
            Stars.SetActive(false);
        }
    }


    /// <summary>
    /// Uses the state cached by initView and leaves the effect's scale and position alone.
    /// Re-enabling the bubble fires its OnEnable, which restarts the animation.
    /// </summary>
    public void showSectionEffect(bool value)
    {
        if(!value)
        {
            effectObj.SetActive(false);
            TalkContainerComponent.gameObject.SetActive(false);
        }
        else
        {
            if (isOpen && starGotCount == 0)
            {
                effectObj.SetActive(true);
            }
            else
            {
                effectObj.SetActive(false);
            }

            TalkContainerComponent.gameObject.SetActive(false);

            if (isBigLevel)
            {
                if (_wndComponent.NeedShowTalkSpace != null && _wndComponent.NeedShowTalkSpace.SpaceID == _levelId)
                {
                    TalkContainerComponent.gameObject.SetActive(true);
                }
            }
        }
    }

#region letter related    
    //点击TIP按钮
    void onClickLetterButton()
    {
        // The same call autoDisplayLetter makes.
        AllWndInstance.Instance.LevelChapterWndInstance.OpenLetterWindow(_levelId);
    }

    //解析Letter文件，是否显示Tip
    void parseLetterShow()
    {
        //1，Letter存在，且有效
        //2，如果自动显示，当前故事还没有被自动显示
        //3，星级为0

        bool bExist = isOpen && AllWndInstance.Instance.LetterWndInstance.isLetterExistAndValid(_levelId);
        // The button needs an open level with an existing, valid letter. Automatic opening also
        // needs zero stars, the auto-show flag, and the letter not yet displayed.
        bool bAutoShow = AllWndInstance.Instance.LetterWndInstance.isLetterAutoShow(_levelId);

        btnLetter.gameObject.SetActive(bExist);
        if (!bExist) return;
        if (starGotCount != 0) return;

        if (!AllWndInstance.Instance.LetterWndInstance.isLetterDisplayed(_levelId) && bAutoShow)
        {
            // Invoke finds the method by name string, so renaming autoDisplayLetter silently
            // disables the delayed open.
            Invoke("autoDisplayLetter", 0.5f);
        }
    }


    //自动显示Letter
    void autoDisplayLetter()
    {
        AllWndInstance.Instance.LevelChapterWndInstance.OpenLetterWindow(_levelId);
    }

#endregion



}
