/*
 * Elite-style bar controller that adds nothing to PlainHPControlBase's pooled bar handling.
 */
using UnityEngine;

public class EliteHPControl : PlainHPControlBase
{
}
