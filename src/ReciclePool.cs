/*
 * Keeps inactive instances of one Resources prefab in a list. Init fills the list, GetSourse hands
 * out and activates the first entry, and Destroyed resets an object and puts it back. When the
 * list is empty, GetSourse instantiates one more prefab and calls itself, so it returns an active
 * object either way.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pool of reusable objects; objects must be returned manually.
/// </summary>
public class ReciclePool
{
    private string _prefabName;
    private List<GameObject> _resoursePool = new List<GameObject>();

    public void Init(GameObject parent, string prefabName, int size = 5)
    {
        _prefabName = prefabName;
        for (int i = 0; i < size; i++)
        {
            GameObject instanceObj = Object.Instantiate(Resources.Load(prefabName)) as GameObject;
            // Only objects made in Init get a UITalkDialog added here. Objects made by GetSourse
            // do not.
            if (instanceObj.GetComponent<UITalkDialog>() == null)
            {
                instanceObj.AddComponent<UITalkDialog>();
            }
            instanceObj.transform.localPosition = Vector3.zero;
            instanceObj.transform.localEulerAngles = Vector3.zero;
            // The zeroing happens before parenting, and assigning Transform.parent keeps the world
            // pose. The object therefore keeps the world origin instead of taking the parent's
            // origin.
            instanceObj.transform.parent = parent.transform;
            instanceObj.SetActive(false);
            _resoursePool.Add(instanceObj);
        }
    }

    public GameObject GetSourse()
    {
        if (_resoursePool.Count > 0)
        {
            GameObject firstObj = _resoursePool[0];
            firstObj.SetActive(true);
            _resoursePool.RemoveAt(0);
            return firstObj;
        }
        else
        {
            // Objects made here get neither a parent nor a UITalkDialog.
            GameObject go = Object.Instantiate(Resources.Load(_prefabName)) as GameObject;
            go.transform.localPosition = Vector3.zero;
            go.transform.localEulerAngles = Vector3.zero;
            go.SetActive(false);
            _resoursePool.Add(go);
            return GetSourse();
        }
    }

    /// <summary>
    /// A null object is ignored. The object is reset and deactivated but not reparented.
    /// </summary>
    public void Destroyed(GameObject obj)
    {
        if (obj != null)
        {
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localEulerAngles = Vector3.zero;
            obj.SetActive(false);
            _resoursePool.Add(obj);
        }
    }

}
