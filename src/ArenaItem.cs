/*
 * Shows one defending hero as a head icon: SetData clears every child of this transform, then
 * creates a fresh head component at the local origin, filled with the hero's template, star and
 * level.
 */
using UnityEngine;

public class ArenaItem : MonoBehaviour
{
    public void SetData(ArenaDefenceProperty element)
    {
        HeroStruct heroInfo = ViSealedDB<HeroStruct>.Data(element.TemplateID);
        // An unknown template returns before anything is cleared, so the previous icon stays.
        if (heroInfo == null)
            return;

        int childCount = this.transform.childCount;
        // Iterating from the last child down keeps the indices still to be visited valid while
        // children are removed.
        for (int i = childCount - 1; i > -1; i--)
        {
            GameObject child = this.transform.GetChild(i).gameObject;
            NGUITools.Destroy(child);
        }

        GameObject headObject = UICommonItemHeadComponent.CreateItemGameObject(transform);
        headObject.transform.parent = this.transform;
        headObject.transform.localScale = Vector3.one;
        headObject.transform.localPosition = Vector3.zero;

        UICommonItemHeadComponent itemHeadComponent = headObject.transform.GetComponent<UICommonItemHeadComponent>();
        if (element.Rank < 1)
            element.Rank = 1;//没有阶级信息时默认为1阶
        itemHeadComponent.SetData(
            GameItemType.GAME_ITEM_TYPE_HERO,
            (int)element.TemplateID,
            true,
            -1,
            1,
            element.Star,
            element.Level);
    }
}
