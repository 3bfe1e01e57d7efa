/*
 * Shows one stronghold as a selectable tab in a list. SetData fills its labels from a
 * StrongholdProperty, Update refreshes the gain label every frame, and OnClicked asks the parent
 * UIJudianDetailComp to select this stronghold by ID.
 */
using UnityEngine;

public class UIJudianInfoTab : MonoBehaviour {

    public UITexture RoleIcon;
    public UILabel NameLabel;
    public UILabel LevelLabel;
    public UILabel FightPowerLabel;
    public UILabel RobAttackGainLabel;
    public UILabel DurableLabel;
    public UISprite DurableValue;

    [Header("资源图标")]
    public UISprite AssetIcon;
    [Header("选中时的高亮边框")]
    public GameObject ChosenHightlight;
    [Header("可攻占的提示")]
    public GameObject Attackable;

    public StrongholdProperty property { get; private set; }

    public void SetChosen(bool chosen)
    {
        ChosenHightlight.SetActive(chosen);
    }

    public void OnClicked()
    {
        GetComponentInParent<UIJudianDetailComp>().UpdateJudianInfoTab(property.ID);
    }

    public void SetData(StrongholdProperty _property)
    {
        property = _property;
        NameLabel.text = property.PlayerName;
        LevelLabel.text = "Lv." + property.PlayerLevel.ToString();
        FightPowerLabel.text = property.FightTeamPower.ToString();

		// The portrait is loaded only when the hero ID resolves to a HeroStruct, and its name gets
		// the "UINPCBIG_" prefix.
		HeroStruct heroInfo = ViSealedDB<HeroStruct>.Data(property.ShowHeroID);
		if(heroInfo != null){
			RoleIcon.mainTexture = UICommonItemHeadComponent.GetHeroPortraitTexture(string.Format("{0}{1}","UINPCBIG_",heroInfo.IconName));
		}

        StrongholdStruct info = property.GetStrongholdStruct();
        // An attackable stronghold shows the attackable marker and blanks the durability text,
        // while the durability bar is filled in both cases.
        if (property.Attackable())
        {
            Attackable.SetActive(true);
            DurableLabel.text = string.Empty;
        } else
        {
            Attackable.SetActive(false);
            DurableLabel.text = string.Format("{0}/{1}", property.DurableLeft, property.GetDurableMax());
        }

        DurableValue.fillAmount = property.GetLeftDurableRatio();

        AssetIcon.spriteName = info.AssestsIcon;

        UpdateRobAttackLabel();
    }

    private void Update()
    {
        UpdateRobAttackLabel();
    }

    /// <summary>
    /// Shows the accumulated output for the player's own stronghold and the rob/attack gain for
    /// anyone else's.
    /// </summary>
    private void UpdateRobAttackLabel()
    {
        if (property.IsMyJudian())
        {
            RobAttackGainLabel.text = property.GetAccumedOutput_Realtime().ToString();
        }
        else
        {
            RobAttackGainLabel.text = property.GetRobAttackAsset_Realtime().ToString();
        }
    }
}
