using UnityEngine;

/// <summary>
/// 侠客心法的控制器
/// </summary>
public class UIServantMentalPanelComponent : MonoBehaviour
{
   
}
