/*
 * Displays one story space on the chapter map: icon atlas, up to three stars and a marker effect,
 * all derived from the player's progress for that space's ID. Init must run before SetData,
 * because it resolves the icon, the three star sprites and the effect object and hooks the icon
 * click. SetData then stores the space and refreshes every part through _Bind. Clicking an
 * unlocked icon opens the copy board for that space.
 */
using UnityEngine;
using System.Collections.Generic;

public class UICopySectionTemplate : MonoBehaviour
{
    public UIDelegate.Dele<StorySpaceStruct.SpaceNode> OnIconClick;

    protected StorySpaceStruct.SpaceNode _data;

    private UISprite _iconSprite;//章节图标

    private Dictionary<int, UISprite> _starsDic = new Dictionary<int, UISprite>();//等级
    private GameObject _effectObj;
    private int _starsShaderLevel = 3015;

    [HideInInspector]
    public UIAtlas NormalAtlas;

    public UIAtlas GrayAtlas;

    public virtual void Init()
    {
        this._iconSprite = this.transform.Find("Icon").GetComponent<UISprite>();

        for (int i = 0; i < 3; i++)
        {
            string path = "Stars/Star" + i.ToString();
            UISprite star = this.transform.Find(path).GetComponent<UISprite>();
            this._starsDic[i] = star;
        }

        this._AddEvent();
        _effectObj = this.transform.Find("Effect_UIFX_WayPoint").gameObject;
    }
     
    public virtual void SetData(StorySpaceStruct.SpaceNode data)
    {
        this._data = data;
        this._Bind();
    }

    protected virtual void _Bind()
    {
        this._BindShader();
        this._iconSprite.spriteName = this._data.m_icon;
        this._iconSprite.gameObject.SetActive(false);
        this._iconSprite.gameObject.SetActive(true);
        this._iconSprite.MakePixelPerfect();

        this._BindStars();
        _BindOpenMap();
    }

    private void _BindShader()
    {
        // Unlocked spaces use NormalAtlas, locked ones GrayAtlas.
        if (_IsMapOpened())
        {
            this._iconSprite.atlas = NormalAtlas;
        }
        else
        {
            this._iconSprite.atlas = GrayAtlas;
        }
    }

    private void _BindOpenMap()
    {
        // The effect marks a space that is unlocked but has no stars yet.
        if (_IsCurMap())
        {
            _effectObj.gameObject.SetActive(true);
        }
        else
        {
            _effectObj.gameObject.SetActive(false);
        }
       
        _BindEffectShader();
    }

    private void _BindEffectShader()
    {
    }

    private void _HideAllStars()
    {
        for (int i = 0; i < 3; i++)
        {
            _starsDic[i].spriteName = "star_bg";
            _starsDic[i].gameObject.SetActive(false);
        }
    }

    private void _ShowOpenedStars(int openedCount)
    {
        for (int i = 0; i < 3; i++)
        {
            // A filled star for indexes below the count, a background otherwise. E.g. 2 stars
            // gives star0 and star1 filled and star2 as background; 3 or more fills all three.
            if (i < openedCount)
            {
                _starsDic[i].spriteName = "star";
                _starsDic[i].gameObject.SetActive(false);
                _starsDic[i].gameObject.SetActive(true);
            }
            else
            {
                _starsDic[i].spriteName = "star_bg";
                _starsDic[i].gameObject.SetActive(false);
                _starsDic[i].gameObject.SetActive(true);
            }
        }
    }

    private void _BindStars()
    {
        if (_IsMapOpened())
        {
            int finishedStarNum = LocalPlayerControler.Instance.GetStars((uint)_data.m_kSpace.Data.ID, false);
            // Zero stars, like a locked space, hides all three sprites rather than showing empty
            // backgrounds.
            if (finishedStarNum == 0)
            {
                _HideAllStars();
                return;
            }

            _ShowOpenedStars(finishedStarNum);
        }
        else
        {
            _HideAllStars();
        }
    }

    private void _AddEvent()
    {
        UIEventListener.Get(this._iconSprite.gameObject).onClick = this._IconOnClick;
    }

    private void _IconOnClick(GameObject go)
    {
        // Clicks on locked spaces are ignored and play no sound.
        if (_IsMapOpened() == false)
        {
            return;
        }

        _OpenBoard();
        SoundManager.Instance.PlayButtonClickSound();
    }

    private void _OpenBoard()
    {
        // Opens the board as a child of the copy window, then passes it the space ID to show.
        AllWndInstance.Instance.GetWinController(WndModuleDefine.WNDMODULE.WND_COPY).OpenChild(WndModuleDefine.WNDMODULE.WND_COPYBOARD);

        AllWndInstance.Instance.CopyBoardInstance.ShowCopy(_data.m_kSpace.Data.ID);
    }

    private bool _IsCurMap()
    {
        int finishedStarNum = LocalPlayerControler.Instance.GetStars((uint)_data.m_kSpace.Data.ID, false);
        // The current map is an unlocked space with zero stars, the same rule that turns on the
        // effect.
        bool isCurMap = finishedStarNum == 0 && _IsMapOpened();
        return isCurMap;
    }

    private bool _IsMapOpened()
    {
        bool isOpened = LocalPlayerControler.Instance.IsSpaceOpen((uint)_data.m_kSpace.Data.ID, false);
        return isOpened;
    }
}
