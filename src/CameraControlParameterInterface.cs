//
// CameraControlParameterInterface.cs
// 为了实例化CameraControlParameter基类而创建的虚类
//
using UnityEngine;

/// <summary>
/// Declares no members; it only serves as a MonoBehaviour base type.
/// </summary>
public class CameraControlParameterInterface : MonoBehaviour
{
}
