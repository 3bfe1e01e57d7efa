/*
 * Shows why a friendship condition is not yet met for the two heroes of one friendship record,
 * with one row per hero. Init stores the condition type, record and required value, then
 * AddReference caches the two row templates, the title and the two heroes. The switch then fills
 * each row with the hero's current star or rank against the required value. Rows that fall short
 * get a button that hides this tip and opens the servant window for that hero. AddReference reads
 * friendStruct, so Init must load the record before calling it.
 */
using UnityEngine;

internal class RalationTipComponent : MonoBehaviour {
    /// <summary>
    /// contitionType selects the view: 1 is level, 2 is star, 3 is rank. needParem is the value
    /// each hero must reach.
    /// </summary>
    FriendshipStruct friendStruct; int contitionType;
    /// <summary>
    /// Element i is the child "ItemRoot/template"+i, and it pairs with NeedHeros[i]. ClickEvent
    /// relies on that trailing digit.
    /// </summary>
    GameObject[] ItemRoot = new GameObject[2] ;
    UILabel TitleName;
    HeroStruct[] NeedHeros = new HeroStruct[2];
    int needParem;
  
    public void Init(int ConditionType, int intimateId,int parem1 )
    { contitionType = ConditionType;
        // The record is read before AddReference, which needs it to fill NeedHeros.
        friendStruct = ViSealedDB<FriendshipStruct>.Data(intimateId);
        needParem =parem1;
        AddReference();
        // For any type other than 1, 2 or 3 the rows are left as they are, but the title below is
        // still set.
        switch (ConditionType) {
            case 1:
                initFriendLevelView();
                break;
            case 2:
                initFriendStarView();
                break;
            case 3:
                initFriendQulityView();
                break;
        }
        TitleName.text = FriendConditionMgr.GetConditionNotEnough(contitionType); }
    
    private void AddReference() {
        for (int i = 0; i < ItemRoot.Length; i++)
        {
           // Find returns null for a missing child, and .gameObject on null throws, so the prefab
           // must contain template0 and template1.
           ItemRoot[i]= this.transform.Find("ItemRoot/template"+i).gameObject;
        }

        TitleName = transform.Find("Title").GetComponent<UILabel>();

        // The record's hero list needs at least two nodes. Only the first two heroes are shown.
        NeedHeros[0] =friendStruct.FriendHeroNodeList[0].FriendHero.Data;
        NeedHeros[1] = friendStruct.FriendHeroNodeList[1].FriendHero.Data;
        // The close button shares ClickEvent. Its name is not "OnekeyLight", so clicking it only
        // hides the tip.
        UIEventListener.Get(transform.Find("CloseBtn").gameObject).onClick = ClickEvent; }

    private void initFriendLevelView() {
        // Each row's slider is looked up but nothing is set on it.
        for (int i = 0; i < ItemRoot.Length; i++)
        {
            var slider = ItemRoot[i].transform.Find("Slider").GetComponent<UISlider>();
        }
    }
    private void initFriendStarView() {
        for (int i = 0; i < ItemRoot.Length; i++)
        {
            var slider = ItemRoot[i].transform.Find("Slider").GetComponent<UISlider>();
            var Needs = ItemRoot[i].transform.Find("Needs").GetComponent<UILabel>();
            var Icon = ItemRoot[i].transform.Find("Item/Icon").GetComponent<UITexture>();
            var slideText = ItemRoot[i].transform.Find("Slider/SliderLabel").GetComponent<UILabel>();
            int curStar = (int)LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(NeedHeros[i].ID).HeroStar;
            // The float cast keeps the ratio fractional. For example, 3 stars against 5 needed
            // gives 0.6 and the label "3/5".
            slider.value = curStar / (float) needParem;
            slideText.text = (curStar + "/" + needParem);
            Icon.mainTexture =UICommonItemHeadComponent. GetHeroPortraitTexture(NeedHeros[i].ID, "UINPCFANG_");
            // The label puts the hero name, a table text, the required value and a second table
            // text together in that order.
            Needs.text = NeedHeros[i].Name + ViSealedDB<UITextStruct>.GetData(104280).Name + needParem + ViSealedDB<UITextStruct>.GetData(104281).Name;

            // Only heroes below the requirement get the active button. Heroes that have reached it
            // show the "Arrive" marker instead.
            if (curStar < needParem)
            {
                ItemRoot[i].transform.Find("OnekeyLight").gameObject.SetActive(true);
                ItemRoot[i].transform.Find("Arrive").gameObject.SetActive(false);
                UIEventListener.Get(ItemRoot[i].transform.Find("OnekeyLight").gameObject).onClick = ClickEvent;
            }
            else
            {
                ItemRoot[i].transform.Find("OnekeyLight").gameObject.SetActive(false);
                ItemRoot[i].transform.Find("Arrive").gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Receives clicks from the close button and from every row's OnekeyLight button. It branches
    /// on the clicked object's name.
    /// </summary>
    private void ClickEvent(GameObject go) {
        if (go.name=="OnekeyLight")
        {
            gameObject.SetActive(false);
            // The row comes from the last character of the parent's name. For example, "template1"
            // gives 1, so NeedHeros[1] is used. This only works for single-digit suffixes.
            int index = int.Parse(go.transform.parent.name.Substring(go.transform.parent.name.Length - 1));
         
            // The relationship window switches to the servant child first, and then that window
            // receives the hero's template ID.
            AllWndInstance.Instance.RalationShipInstance.SwitchToChild(WndModuleDefine.WNDMODULE.WND_SERVANT);
           AllWndInstance.Instance.UIServantWndInstance.SetData(NeedHeros[index].ID  );
        }
         
      else
        {
            gameObject.SetActive (false);
        }
    
    }

    private void initFriendQulityView()
    {
        for (int i = 0; i < ItemRoot.Length; i++)
        {
            var slider = ItemRoot[i].transform.Find("Slider").GetComponent<UISlider>();
            var Needs = ItemRoot[i].transform.Find("Needs").GetComponent<UILabel>();
            var Icon = ItemRoot[i].transform.Find("Item/Icon").GetComponent<UITexture>();
            var slideText = ItemRoot[i].transform.Find("Slider/SliderLabel").GetComponent<UILabel>();
            // Same flow as the star view, but it compares HeroRank and uses the text entries
            // 104290/104291.
            int curRank = (int)LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(NeedHeros[i].ID).HeroRank;
            slider.value = curRank / (float)needParem;
            slideText.text = (curRank + "/" + needParem);
            Icon.mainTexture = UICommonItemHeadComponent.GetHeroPortraitTexture(NeedHeros[i].ID, "UINPCFANG_");
            Needs.text = NeedHeros[i].Name + ViSealedDB<UITextStruct>.GetData(104290).Name + needParem + ViSealedDB<UITextStruct>.GetData(104291).Name;

            if (curRank < needParem)
            {
                ItemRoot[i].transform.Find("OnekeyLight").gameObject.SetActive(true);
                ItemRoot[i].transform.Find("Arrive").gameObject.SetActive(false);
                UIEventListener.Get(ItemRoot[i].transform.Find("OnekeyLight").gameObject).onClick = ClickEvent;
            }
            else
            {
                ItemRoot[i].transform.Find("OnekeyLight").gameObject.SetActive(false);
                ItemRoot[i].transform.Find("Arrive").gameObject.SetActive(true);
            }
        }
    }
}
