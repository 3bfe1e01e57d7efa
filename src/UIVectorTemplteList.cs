/*
 * Vector3 list whose per-item flow length is the end position minus the start position.
 */
using UnityEngine;

public class UIVectorTemplteList : UIValueTempleteListBase<Vector3>
{

    protected override Vector3 _GetLength(int index)
    {
        Vector3 startPos = _startPosList[index];
        Vector3 endPos = _endPosList[index];

        return endPos - startPos;
    }
}
