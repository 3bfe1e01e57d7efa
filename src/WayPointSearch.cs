/*
 * Drives a waypoint arrow. The static CreateArrow stores the target point, turns per-frame updates
 * on and asks the window manager to activate the waypoint window. It then creates a GameObject
 * named "WayPointSearch" carrying this component, or re-shows the arrow of an existing one. The
 * component's Awake loads the arrow object and starts a loop that snaps the arrow's local position
 * back to zero every half second. While the static ShowPoint flag is set, Update hands the stored
 * target to the waypoint window to set its rotation. HideArrow clears the flag and target,
 * destroys the resident window and hides the arrow.
 */
using UnityEngine;    
using System.Collections;

class WayPointSearch : MonoBehaviour
{
    private  GameObject PointObj;
    void Awake()
    {
        PointObj = ResourceModule.LoadGameObject("WayPointArrow", ResType.T_UIWnd);
        PointObj.name = "WayPointArrow";
        // Stopping by name before starting keeps a single StartCheckPos loop on this component;
        // the string form of StartCoroutine is what allows stopping by name.
        StopCoroutine("StartCheckPos");
        StartCoroutine("StartCheckPos");
    }
    /// <summary>
    /// 取消卡机位置，保证创建8和7时候角度角度不偏移
    /// </summary>
    /// <returns></returns>
    IEnumerator  StartCheckPos()
    {
        while(true){
            // The position is checked every 0.5 s rather than every frame, so a moved arrow can
            // stay off-centre for up to half a second.
            yield return new WaitForSeconds(0.5f);
            //限制位置
            if(PointObj.transform.localPosition !=Vector3.zero)
            {
                PointObj.transform.localPosition =Vector3.zero;
            }
        }
    }

    /// <summary>
    /// Static target shared by all calls; reset to zero by HideArrow.
    /// </summary>
    private static Vector3 nextPoint = Vector3.zero;
    public static void CreateArrow(Vector3 Point)
    {
        ShowPoint = true;
        nextPoint = Point;
        
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_WAYPOINT_WND);

        // GameObject.Find only finds active objects, so an inactive "WayPointSearch" object leads
        // to a second one being created.
        if(GameObject.Find("WayPointSearch")==null)
        {
            GameObject arrowobj = new GameObject();
            arrowobj.name = "WayPointSearch";
            WayPointSearch frw = arrowobj.AddComponent<WayPointSearch>();
            frw.gameObject.SetActive(true);
        }
        else
        {
            WayPointSearch existing = GameObject.Find("WayPointSearch").GetComponent<WayPointSearch>();
            if(existing!=null && existing.PointObj!=null)
            {
                existing.PointObj.SetActive(true);
            }
        }
    }
	
    public static void HideArrow()
    {
        ShowPoint = false;
        nextPoint = Vector3.zero;
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_WAYPOINT_WND);

        if(GameObject.Find("WayPointSearch")!=null)
        {
			WayPointSearch WayPointSearchDestory = GameObject.Find("WayPointSearch").GetComponent<WayPointSearch>();
			if(WayPointSearchDestory!=null)
			{
				if(WayPointSearchDestory.PointObj!=null)
				{
					WayPointSearchDestory.PointObj.SetActive(false);
				}
			}
        }
    }

    public  void ShowPointObject()
    {
        iCharacterControllerBaseInterface Manual= cCharacterManager.Instance.Manual;
        // The rotation is updated only while a manual character exists; the character itself is
        // not passed on.
        if(Manual!=null)
        {
            AllWndInstance.Instance.WayPointInstance.SetWayPointRotation(nextPoint);
        }
    
       
    }
    /// <summary>
    /// Static, so CreateArrow and HideArrow switch Update on or off for whichever instance exists.
    /// </summary>
    static bool ShowPoint = true;
    public  void Update()
    {
        if (ShowPoint)
        {
            ShowPointObject();
        }
    }
	
}
