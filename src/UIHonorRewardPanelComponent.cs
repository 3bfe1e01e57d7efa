/*
 * SetShow toggles this panel's GameObject and then runs initView, which acts only while the object
 * is active in the hierarchy.
 */
using UnityEngine;

public class UIHonorRewardPanelComponent : MonoBehaviour
{

    public void AddEventListener()
    {
       
    }

    public void RemoveEventListener()
    {

    }


    public void SetShow(bool bShow)
    {
        gameObject.SetActive(bShow);
        initView();
    }

    public void initView()
    {
        if (gameObject.activeInHierarchy)
        {
           
        }
    }
}
