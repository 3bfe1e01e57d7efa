/// <summary>
/// Stage (rank tier) window of the martial tournament. NeedShowUpStageEffect asks for the rank-up
/// effect (the "Anchors/UpStageEffect" object) the next time the window is switched in; it is
/// cleared once shown.
/// </summary>
public class UIWuDaoStageWnd : ViewController
{
    public bool NeedShowUpStageEffect = false;

    public UIWuDaoStageWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public override void SwitchSubPanel()
    {
        base.SwitchSubPanel();
        if (NeedShowUpStageEffect)
        {
            NeedShowUpStageEffect = false;
            UnityEngine.Transform effect = WndRootGameobject.transform.Find("Anchors/UpStageEffect");
            if (effect != null)
            {
                effect.gameObject.SetActive(true);
            }
        }
    }
}
