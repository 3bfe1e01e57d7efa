/*
 * Vector3 flow item with no members beyond UIVectorIndexTemplte.
 */
using UnityEngine;

public class UIVectorFlowItem : UIVectorIndexTemplte
{
}
