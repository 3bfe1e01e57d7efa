using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One cell of the puzzle board at gridPos. Cells inside the picture can be completed ("Done"
/// shown, "Effect" played when asked); while a piece is dragged over the board the covered cells
/// show "Cover" when the drop would fit and "Forbid" when it would not.
/// </summary>
public class UIPuzzleGridComponent : MonoBehaviour
{
    public Vector2 gridPos;
    public bool isCmp = false;

    private UIPuzzleWndComponent _puzzle;

    public UIPuzzleWndComponent Puzzle
    {
        get { return _puzzle; }
    }
    private bool _inPicture = false;

    public bool InPicture
    {
        get { return _inPicture; }
    }

    public void init()
    {
        initView();
    }

    public void SetData(UIPuzzleWndComponent puzzle, Vector2 pos, bool inPicture)
    {
        _puzzle = puzzle;
        gridPos = pos;
        _inPicture = inPicture;
        initView();
    }

    public void CmpPuzzleGrid(bool cmp, bool showEffect)
    {
        isCmp = cmp;
        _SetChild("Done", cmp);
        _SetChild("Effect", cmp && showEffect);
    }

    /// <summary>
    /// Shows this cell as covered by the dragged piece when coverDic holds it.
    /// </summary>
    public void updateColliderView(Dictionary<string, Vector2> coverDic, bool checkPass)
    {
        bool covered = coverDic.ContainsKey(gridPos.x + "_" + gridPos.y);
        _SetChild("Cover", covered && checkPass);
        _SetChild("Forbid", covered && !checkPass);
    }

    /// <summary>
    /// Clears the drag marks.
    /// </summary>
    public void initView()
    {
        _SetChild("Cover", false);
        _SetChild("Forbid", false);
    }

    private void _SetChild(string path, bool active)
    {
        Transform child = transform.Find(path);
        if (child != null)
        {
            child.gameObject.SetActive(active);
        }
    }
}
