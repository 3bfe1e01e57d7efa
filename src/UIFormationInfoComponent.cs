/*
 * Drives the formation bond panel. init hides the background and skill container and adds a
 * ServantYuanFenComponent to the YuanFenContainer child, just once. SetData then either hides the
 * whole panel or hands the formation dictionary to that component, so init must run before
 * SetData.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIFormationInfoComponent : MonoBehaviour {

    private UISprite bg;

    private ServantYuanFenComponent YuanFenComponent = null;

    private UIFormationSkillComponent skillComponent = null;

    private Dictionary<int, int> formationDic;

    public void init()
    {
        bg = transform.Find("bg").GetComponent<UISprite>();
        bg.gameObject.SetActive(false);

        transform.Find("SkillContainer").gameObject.SetActive(false);

        // This guard stops repeated init calls from adding a second component to the same
        // container.
        if (YuanFenComponent == null)
        {
            YuanFenComponent = transform.Find("YuanFenContainer").gameObject.AddComponent<ServantYuanFenComponent>();
            YuanFenComponent.init();
        }
    }

    public void SetData(Dictionary<int, int> formationDic)
    {
        if (!AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_FORMATION_YUANFEN, false))
        {
            gameObject.SetActive(false);
            return;
        }

        this.formationDic = formationDic;
        // The panel shows only when key 0 exists with a positive value; for example, an empty
        // dictionary or {0:0} hides it.
        if (formationDic.Count > 0 && formationDic.ContainsKey(0) && formationDic[0] > 0)
        {
            gameObject.SetActive(true);
            YuanFenComponent.SetData(formationDic);
            YuanFenComponent.transform.localPosition = Vector3.zero;
        }
        else
        {
            gameObject.SetActive(false);
        }
        return;
    }
}
