/*
 * An attribute row type with no members beyond UIAttributeBase.
 */
using UnityEngine;

public class UIAttributePlusFlowTemplete : UIAttributeBase {

}
