/*
 * Drives the guard-formation button. Each frame it mirrors the battle formation cooldown onto a
 * ready highlight and a fill mask. A click switches the battle to the guard state, but only when
 * the cooldown allows it. init must run before the first Update, because Update dereferences the
 * children that init looks up.
 */
using UnityEngine;

public class UIBattleOpBtnComponent : MonoBehaviour
{
    private GameObject SelectedView;
    private UISprite FangShouMask;
    private GameObject Effect_zidong;

    public void init()
    {
        SelectedView = transform.Find("SelectedView").gameObject;
        FangShouMask = transform.Find("FangShouMask").GetComponent<UISprite>();
        AddEventListener();
    }

    void OnEnable()
    {
    }

    /// <summary>
    /// Battle progress is re-read every frame. SetActive is called only when the highlight's
    /// current state differs from IsCdOk, so it is not toggled needlessly.
    /// </summary>
    private void Update()
    {
        SpaceBattleProgress mainLogic2 = GameWorld.Instance.Scene.GetBattleProgress();
        if (mainLogic2 != null && mainLogic2.m_pBattleFormation != null)
        {
            if (SelectedView.activeSelf != mainLogic2.m_pBattleFormation.IsCdOk())
            {
                SelectedView.SetActive(mainLogic2.m_pBattleFormation.IsCdOk());
            }
            FangShouMask.fillAmount = mainLogic2.m_pBattleFormation.CdValue();
        }
    }

    public void AddEventListener()
    {
        UIEventListener.Get(gameObject).onClick = _FangShouBtnOnClick;
    }

    private void _FangShouBtnOnClick(GameObject go)
    {
        SpaceBattleProgress mainLogic = GameWorld.Instance.Scene.GetBattleProgress();
        if (null == mainLogic)
        {
            return;
        }
        if (mainLogic.m_pBattleFormation == null)
        {
            return;
        }

        if (mainLogic.m_pBattleFormation.IsCdOk() == false)
            return;

        // In grab space the switch is refused: UI text 101440 floats above the controlled
        // character, and no click sound plays and no state changes.
        if (GameWorld.Instance.IsGrabSpace())
        {
            iCharacterControllerBaseInterface iPlayer = cCharacterManager.Instance.GetCharacterInAllGroup(Assets.Script.Game.BattleFormationManager.Instance.GetControllerID());
            if (iPlayer != null)
            {
                Vector3 vTopPos = iPlayer.GetDummyPoint(FutterTextType.TOP);
                DamageTextWnd.Instance.PlayTextEffect(DamageTextWnd.FontStyle.WarningText, vTopPos, ViSealedDB<UITextStruct>.Data(101440).Name, null);
            }
            return;
        }

        SoundManager.Instance.PlayButtonClickSound();
        mainLogic.ChangeBattleFormation(EN_BATTLESTATE.EN_BATTLEGUARD, true);
    }

    /// <summary>
    /// Only stops coroutines; the onClick handler assigned by AddEventListener stays in place.
    /// </summary>
    public void RemoveEventListener()
    {
        StopAllCoroutines();
    }
}
