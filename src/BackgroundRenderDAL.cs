/*
 * Keeps a singleton linked list of BGData, with at most one entry per window type as judged by
 * Has. Callers first register window types. OpenWin then marks an entry open, hides the background
 * renderer and turns off the main city camera. CloseWin marks the entry closed and rescans the
 * list with CheckIsOpen to decide whether the background comes back. Every lookup builds a key
 * BGData for the type and walks the list with GetItem, so types that were never registered are
 * ignored.
 */
using UnityEngine;


public class BackgroundRenderDAL : ViDoubleLink3<BGData>
{
    private static BackgroundRenderDAL _Instance;
    public BackgroundRenderDAL() { }
    public static BackgroundRenderDAL Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = new BackgroundRenderDAL();
            }
            return _Instance;
        }
    }

    public void RegisterWin(WndModuleDefine.WNDMODULE type)
    {
        RegisterWin((int)type);
    }
    public void RegisterWin(int winType)
    {
        BGData data = new BGData();
        data.Init(winType);
        Add(data);
    }
    
    /// <summary>
    /// Does nothing for an unregistered type. The second BGData is only a placeholder: GetItem
    /// replaces it with the stored instance, so Show acts on the list's own entry.
    /// </summary>
    public void OpenWin(int winType)
    {
        BGData data = new BGData();
        data.Init(winType);
        BGData resultData = new BGData();
        if (GetItem(data, ref resultData))
        {
            resultData.Show();
            BackgroundRenderManager.Hide();
            
            MainCityCameraMgr.Instance.SetActive(false);
            
        }
    }
    public void CloseWin(int winType)
    {
        BGData data = new BGData();
        data.Init(winType);
        BGData resultData = new BGData();
        if (GetItem(data, ref resultData))
        {
            resultData.Hide();
            CheckIsOpen();
        }
    }

    public bool IsRegWin(int winType)
    {
        ViDoubleLinkNode3<BGData> node = GetHead();
        while (!IsEnd(node))
        {
            if(node.Data.WinType == winType)
            {
                return true;
            }

            ViDoubleLink3<BGData>.Next(ref node);
        }

        return false;
    }

    /// <summary>
    /// One open entry is enough to keep the background hidden. With none open, the background is
    /// shown only in the big space or arena space; anywhere else it is left as it is.
    /// </summary>
    public void CheckIsOpen()
    {
        ViDoubleLinkNode3<BGData> node = GetHead();
        while (!IsEnd(node))
        {
            if (node.Data.IsOpened)
            {
                BackgroundRenderManager.Hide();
                return;
            }

            ViDoubleLink3<BGData>.Next(ref node);
        }

        if (GameWorld.Instance.IsInBigSpace() ||  GameWorld.Instance.IsArenaSpace())
        {
            BackgroundRenderManager.Show();
        }
    }
    /// <summary>
    /// Data that Has already reports present is skipped, so registering a type twice keeps the
    /// first entry.
    /// </summary>
    public void Add(BGData data)
    {
        BGData resultData = new BGData();
        if (this.Has(data))
        {
            return;
        }

        ViDoubleLinkNode3<BGData> node = new ViDoubleLinkNode3<BGData>(data);
        this.PushBack(data);
    }

    /// <summary>
    /// Walks from the head, comparing with BGData's ==, which means by window type. On a hit,
    /// resultData becomes the stored instance and the method returns true. On a miss, resultData is
    /// left as passed and the method returns false.
    /// </summary>
    public bool GetItem(BGData data, ref BGData resultData)
    {
        ViDoubleLinkNode3<BGData> node = GetHead();
        while (!IsEnd(node))
        {
            if (node.Data == data)
            {
                resultData = node.Data;
                return true;
            }

            ViDoubleLink3<BGData>.Next(ref node);
        }

        return false;
    }
}
