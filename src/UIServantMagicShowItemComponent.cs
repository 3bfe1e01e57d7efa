/*
 * Draws one rank item in the magic showcase grid, shown as locked while the servant's magic rank
 * is below LockRank, and forwards clicks to the showcase component set in the inspector.
 */
using UnityEngine;

public class UIServantMagicShowItemComponent : MonoBehaviour
{
    [SerializeField]
    public int LockRank;
    [SerializeField]
    private UISprite BgIcon;
    [SerializeField]
    private UILabel NameLabel;
    [SerializeField]
    private GameObject LockIcon;
    [SerializeField]
    private UIServantMagicShowComponent ServantMagicShowComponent;

    ServantInPlayerProperty servantInPlayerProperty;

    public void SetData(ServantInPlayerProperty property)
    {
        servantInPlayerProperty = property;
        initView();
    }

    public void initView()
    {
        int star = servantInPlayerProperty.MagicProperty.MagicStar;
        // Zero stars gives rank 0, so every item with a positive LockRank is locked; otherwise
        // star 11 gives rank 6.
        int nRank = 0; 
        if (star > 0)
        {
            nRank = (star - 1) / 5 + 4;
        }
        if (nRank < LockRank)
        {
            LockIcon.SetActive(true);
            // Shifts the name label 17 units right while the lock icon shows.
            NameLabel.transform.localPosition = new Vector3(17, -2, 0);
        }
        else
        {
            LockIcon.SetActive(false);
            NameLabel.transform.localPosition = new Vector3(0, -2, 0);
        }
    }

    public void UpdateSelectedView(GameObject selectedView)
    {
        // Reparenting the one shared marker means only one item shows it at a time.
        selectedView.transform.parent = gameObject.transform;
        selectedView.transform.localScale = Vector3.one;
        selectedView.transform.localPosition = Vector3.zero;
        selectedView.SetActive(true);
    }

    void OnClick()
    {
        ServantMagicShowComponent.OnItemClick(this);
    }
}
