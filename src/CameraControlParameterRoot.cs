//
// CameraControlParameterRoot.cs
// 适应CameraControlParameter挂载规范的辅助脚本
//
using System;
using UnityEngine;

[ExecuteInEditMode]
public class CameraControlParameterRoot : MonoBehaviour
{
    /// <summary>
    /// ExecuteInEditMode makes this run in the editor too; each enable destroys the GameObject
    /// after a random 0.5 to 2 seconds.
    /// </summary>
    void OnEnable()
    {
        float waitTime = UnityEngine.Random.Range(0.5f, 2.0f);
        DestroyObject(gameObject, waitTime);
    }
}
