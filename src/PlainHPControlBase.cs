/*
 * Fixes HPComponentTeController to BaseHPTemplete bars as the shared base of the plain, elite and
 * boss controllers.
 */
using UnityEngine;

public class PlainHPControlBase : HPComponentTeController<BaseHPTemplete>
{
}
