using UnityEngine;

/// <summary>
/// Makes the puzzle piece in the selection panel draggable. Pressing builds the drag copy of the
/// piece (the puzzle window's drag grid) over the piece when cloneOnDrag is set, dragging moves it
/// (the window works out the covered cells while isDraging), releasing hands the drop to the
/// window and removes the copy.
/// </summary>
public class UIPuzzleDragGrid : MonoBehaviour
{
    public bool cloneOnDrag = false;

    private UIPuzzleWndComponent _puzzle;
    private Transform _dragTarget;

    public void initData(UIPuzzleWndComponent puzzle)
    {
        _puzzle = puzzle;
    }

    void OnPress(bool pressed)
    {
        if (_puzzle == null)
        {
            return;
        }
        if (pressed)
        {
            if (cloneOnDrag)
            {
                GameObject dragGrid = _puzzle.AddDragGrid();
                dragGrid.transform.position = transform.position;
                _dragTarget = dragGrid.transform;
            }
            else
            {
                _dragTarget = transform;
            }
            _puzzle.isDraging = true;
        }
        else if (_puzzle.isDraging)
        {
            _puzzle.stopGridDrag();
            if (cloneOnDrag)
            {
                _puzzle.RemoveDragGrid();
            }
            _dragTarget = null;
        }
    }

    void OnDrag(Vector2 delta)
    {
        if (_dragTarget == null)
        {
            return;
        }
        UIRoot root = UIFrameCheck.GetUIRoot();
        float adjustment = root != null ? root.pixelSizeAdjustment : 1f;
        _dragTarget.localPosition += new Vector3(delta.x, delta.y, 0f) * adjustment;
    }
}
