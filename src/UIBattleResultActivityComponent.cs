/*
 * Fills the activity panel of the battle result from the ActivitySpace type. Types 1 and 2 show a
 * fixed icon with the completion count. Type 7 shows a text label with the total count of enemies
 * killed.
 */
using UnityEngine;

public class UIBattleResultActivityComponent:MonoBehaviour
{
    UISprite NameIcon;
    UILabel CountLabel;
    UILabel NameLabel;
    ActivitySpace space;
    /// <summary>
    /// Does nothing; the child references are looked up inside initView instead.
    /// </summary>
    public virtual void init()
    {
    }


    public virtual void SetData(ActivitySpace space)
    {
        this.space = space;
        // A null space leaves the panel unchanged.
        if (this.space != null)
        {
            initView();
        }
    }

    /// <summary>
    /// Looks the child widgets up again on every call before using them.
    /// </summary>
    void initView()
    {
        NameIcon = transform.Find("NameIcon").GetComponent<UISprite>();
        CountLabel = transform.Find("Label").GetComponent<UILabel>();
        NameLabel = transform.Find("Namelabel").GetComponent<UILabel>();

        // Types 1 and 2 differ only in sprite name and position. Both read ComplateCount from the
        // battle result window.
        if (space.ActivityType.Value == 1)
        {
            NameIcon.spriteName = "ShangHai";
            NameIcon.gameObject.SetActive(true);
            NameLabel.gameObject.SetActive(false);
            CountLabel.text = AllWndInstance.Instance.BattleResultWndWndInstance.activityBatlleResult.ComplateCount.ToString();
            NameIcon.MakePixelPerfect();
            NameIcon.transform.localPosition =new Vector3(-18f, 95f, 0f);
            CountLabel.transform.localPosition = new Vector3(-13.7f, 97.12f, 0f);
        }
        else if (space.ActivityType.Value == 2)
        {
            NameIcon.gameObject.SetActive(true);
            NameLabel.gameObject.SetActive(false);
            NameIcon.spriteName = "TaoPaoNvZiShu";
            CountLabel.text = AllWndInstance.Instance.BattleResultWndWndInstance.activityBatlleResult.ComplateCount.ToString();
            NameIcon.MakePixelPerfect();
            NameIcon.transform.localPosition =new Vector3(84.88f, 95f, 0f);
            CountLabel.transform.localPosition = new Vector3(84.9f, 97.12f, 0f);
        }
        else if (space.ActivityType.Value == 7)
        {
            NameIcon.gameObject.SetActive(false);
            NameLabel.gameObject.SetActive(true);
            NameLabel.text = ViSealedDB<UITextStruct>.Data(101320).Name;
            CountLabel.text = LevelConditionManager.mEnemyDeadTotalCount.ToString();
            NameIcon.MakePixelPerfect();
            NameLabel.transform.localPosition =new Vector3(-123, 97f, 0f);
            CountLabel.transform.localPosition = new Vector3(5f, 97f, 0f);
        }
    }
}
