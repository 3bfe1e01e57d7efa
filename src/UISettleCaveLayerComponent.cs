/*
 * Runs the cave-layer settlement panel. AddReference caches the cover, the background and the win
 * sub-panel, hides the win sub-panel and turns the background on. ShowSuccess stores the plunder
 * fraction and reveals the win sub-panel with the current space ID and the fraction as a
 * percentage. A click on the background hides the content, plays a teleport effect at the player
 * and runs a scale on the cover for UIEffectLastTime seconds. _isClosing makes that click act only
 * once.
 */
using UnityEngine;

public class UISettleCaveLayerComponent : BaseSubPanelComp    
{
    private bool _isClosing;
    private UISettleCaveLayerWinComponent _uiSettleWinComp;
    private GameObject _cover;
    private GameObject _bg;
    /// <summary>
    /// Duration in seconds passed to the cover's scale in _PlayEffect. It is public, so it can be
    /// set per prefab in the inspector.
    /// </summary>
    public float UIEffectLastTime = 2f;
    private float _plunderPercent;
    private uint _mapID;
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

        _cover = transform.Find("Cover").gameObject;

        _uiSettleWinComp = transform.Find("Board/WinPanel").GetComponent<UISettleCaveLayerWinComponent>();
        // The child must cache its own labels before SetText uses them, which happens later
        // through ShowSuccess.
        _uiSettleWinComp.AddReference();
        _uiSettleWinComp.gameObject.SetActive(false);
        _bg = transform.Find("Cover/Background").gameObject;
        _isClosing = false;
        _ShowContent();
        
    }
    private void _OpenSuccessPanel()
    {
        _uiSettleWinComp.gameObject.SetActive(true);
       
       // The stored fraction is scaled by 100, so 0.35 is shown as 35.
       _uiSettleWinComp.SetText(GameWorld.Instance.SpaceID, _plunderPercent*100);
    }
    public override void AddEventListener()
    {
        base.AddEventListener();

        // AddReference must run first, because _bg is assigned there.
        UIEventListener.Get(_bg).onClick = _CloseBtnOnClick;
    }

    public void SetData(float data)
    {
        _plunderPercent = data;
    }

    public void SetMapID(uint id)
    {
        _mapID = id;
    }

    public void ShowSuccess(float data)
    {
        _plunderPercent = data;
        _OpenSuccessPanel();
    }

    private void _CloseBtnOnClick(GameObject go)
    {
        // Blocks repeated clicks while the closing effect plays; the flag is cleared again only in
        // AddReference.
        if (_isClosing)
            return;
        _isClosing = true;

        _HideContent();
        _PlayEffect();
    }
   
    private void _HideContent()
    {
        _bg.SetActive(false);
        _uiSettleWinComp.Hide();
    }

    private void _ShowContent()
    {
        _bg.SetActive(true);
    }
    private void _StopEffect()
    {
    }
    private void _PlayEffect()
    {
        DynamicEffectManager.Instance.PlayEffectOnce(cCharacterManager.Instance.Player.RootPosition, "Effect_Teleportion",Quaternion.identity, 4f);
        UIScaleItemBase scale = _cover.GetComponent<UIScaleItemBase>();
        scale.OnScaleEnd = _StopEffect;
        // The start and end values are both 1 here, so the call mainly supplies the timing and the
        // end callback.
        scale.StartScale(1f, 1f, UIEffectLastTime);
    }
}
