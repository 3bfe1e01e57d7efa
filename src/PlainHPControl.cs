/*
 * Plain-style bar controller; HPComponent routes Plain and unknown styles to it.
 */
using UnityEngine;

public class PlainHPControl : PlainHPControlBase
{
}
