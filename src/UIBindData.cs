using UnityEngine;

/// <summary>
/// Any object bound to a GameObject (see ActivityHelper.SetBindData).
/// </summary>
public class UIBindData : MonoBehaviour
{
    public object UserData;
}
