/*
 * One entry in the servant choice list. init resolves the child widgets and stores the click
 * callback, and SetData looks up the servant's HeroStruct and redraws. The entry shows a mask when
 * its servant has a different definition type from the hero held by UIExtendServantChooseWnd. A
 * click passes the entry's data back through the callback.
 */
using System.ComponentModel;
using UnityEngine;


public class UIExtendServantChooseItemComponent : MonoBehaviour
{

    UIDelegate.Dele<GameObject, ReceiveDataServantInPlayerProperty> OnClickCallBack;
    ReceiveDataServantInPlayerProperty data;

    UILabel NameLabel;

    UILabel LevelLabel;

    UILabel RankLabel;

    GameObject HeadContainer;

    GameObject Mask;

    HeroStruct heroStruct;

    UISprite ServantTypeIcon;

    UILabel ServantTypeLabel;

    /// <summary>
    /// Must run before SetData, because the view code uses the widgets resolved here.
    /// </summary>
    public void init(UIDelegate.Dele<GameObject, ReceiveDataServantInPlayerProperty> CallBack)
    {
        NameLabel = transform.Find("Container/NameLabel").GetComponent<UILabel>();
        RankLabel = transform.Find("Container/RankLabel").GetComponent<UILabel>();
        LevelLabel = transform.Find("Container/LevelLabel").GetComponent<UILabel>();
        HeadContainer = transform.Find("Container/HeadContainer").gameObject;
        Mask = transform.Find("Container/Mask").gameObject;
        ServantTypeIcon = transform.Find("Container/ServantTypeContainer/ServantTypeIcon").GetComponent<UISprite>();
        ServantTypeLabel = transform.Find("Container/ServantTypeContainer/ServantTypeLabel").GetComponent<UILabel>();

        OnClickCallBack = CallBack;
        UIEventListener.Get(gameObject).onClick = _OnClick;
    }

    public void SetData(ReceiveDataServantInPlayerProperty value)
    {
        data = value;
        heroStruct = ViSealedDB<HeroStruct>.Data((int)data.TemplateID);
        initView();
    }


    private void initView()
    {
        // Depends on UIExtendServantChooseWnd.SetData having set heroStruct; the mask shows when
        // the two definition types differ.
        Mask.SetActive(heroStruct.DefinitionType != AllWndInstance.Instance.UIExtendServantChooseWndInstance.heroStruct.DefinitionType);
        initRoleName();
    }



    private void initRoleName()
    {
        int tempRank = data.HeroRank.Value;
        LevelLabel.text = string.Format("Lv.{0}", data.HeroLevel.Value);
        // The name colour comes from the star count, passed through ServantShowRank and
        // ConvertRankToColorRank into a ColorStruct and then wrapped in NGUI colour markup.
        ColorStruct tempColorStruct = ViSealedDB<ColorStruct>.Data(UICommonItemHeadComponent.ConvertRankToColorRank(AllWndInstance.Instance.UIServantWndInstance.ServantShowRank(data.HeroStar.Value)));
        NameLabel.text = string.Format("[{0}]{1}[-]", tempColorStruct.ColorFormatStr, heroStruct.Name);
        // Rank rows are keyed by template ID times 1000 plus rank. For example, template 12 at
        // rank 3 reads row 12003.
        GameUnitRankStruct tempGameUnitRankStruct = ViSealedDB<GameUnitRankStruct>.Data((int)data.TemplateID * 1000 + tempRank);
        ColorStruct rankColorStruct = ViSealedDB<ColorStruct>.Data(tempGameUnitRankStruct.RankColor.Value);
        RankLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(102250).Name, rankColorStruct.ColorFormatStr, tempRank);

        // NGUITools.Destroy detaches the child from its parent, so childCount drops on each pass
        // and the loop ends.
        while (HeadContainer.transform.childCount > 0)
        {
            NGUITools.Destroy(HeadContainer.transform.GetChild(0));
        }

        GameObject headObj = UICommonItemHeadComponent.CreateItemGameObject(HeadContainer.transform);
        headObj.transform.localScale = new Vector3(1, 1, 1);
        headObj.transform.localPosition = new Vector3(0, 0, 0);
        UICommonItemHeadComponent headComponent = headObj.transform.GetComponent<UICommonItemHeadComponent>();
        headComponent.SetData(
                GameItemType.GAME_ITEM_TYPE_HERO
                , heroStruct.ID
                , true
                , -1
                , 1
                , data.HeroStar.Value, 0);

        // The sprite name joins the definition type and the attack type; for example, 2 and 1 give
        // DefinitionType_2_1.
        ServantTypeIcon.spriteName = string.Format("DefinitionType_{0}_{1}", heroStruct.DefinitionType, heroStruct.ATKType);
        ServantTypeLabel.text = AllWndInstance.Instance.UIServantWndInstance.TypeDesc(heroStruct);
    }



    private void _OnClick(GameObject go)
    {
        // If no callback is set, the click is ignored.
        if (OnClickCallBack != null)
        {
            OnClickCallBack(go, data);
        }
    }
}
