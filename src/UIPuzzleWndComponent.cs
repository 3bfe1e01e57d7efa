/*
 * Shows a picture puzzle on a board of 6 by 8 cells, each 63 pixels wide, and lets the player drag
 * a piece made of several cells onto it. SetData takes a fairy maiden property object, loads the
 * picture record, the piece box record and the progress bitmask from it, attaches change callbacks
 * and builds the view. While a drag is active, Update snaps the piece offset to whole cells, and
 * calculateCoverGrids marks the puzzle cells it would cover and whether the drop is allowed.
 * stopGridDrag sends an accepted placement through PlayerCellInvoker. Property changes come back
 * through the callbacks, which redraw progress, swap the piece or close the panel, and a finished
 * puzzle leads to a reward request.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class UIPuzzleWndComponent : BaseWinPanel
{
    /// <summary>
    /// Board size in columns; together with puzzleMaxHeight it bounds the drop cells, the atlas
    /// sprites and the bits read from PuzzleGridData (6 * 8 = 48).
    /// </summary>
    public int puzzleMaxWidth = 6;
    private int puzzleMaxHeight = 8;
    /// <summary>
    /// Pixel size of one board cell, used for drop cells, drag cells, atlas sprite rectangles and
    /// for turning drag offsets back into cell coordinates.
    /// </summary>
    private int puzzleGridWidth = 63;

    public UIAtlas UIPuzzleGreyGridAtlas;
    private UITexture PuzzleTexture;

    private GameObject GridPrefab;

    private GameObject DragGridPrefab;

    private GameObject SelectGridContainer;

    private GameObject DragGridContainer;

    private GameObject DropGridContainer;

    private GameObject DropGridPrefab;

    /// <summary>
    /// Update does nothing unless this is true; stopGridDrag sets it back to false.
    /// </summary>
    public bool isDraging = false;

    /// <summary>
    /// Cells of the current piece as offsets inside its box, keyed "x_y"; rebuilt by
    /// updateGridSelectView and read by AddDragGrid and calculateCoverGrids.
    /// </summary>
    private Dictionary<string, Vector2> _gridDic = new Dictionary<string, Vector2>();

    /// <summary>
    /// Drop cells that lie inside the puzzle rectangle, keyed by board coordinates "x_y"; cells
    /// outside the rectangle are created but not stored, so a missing key means off-puzzle.
    /// </summary>
    private Dictionary<string, UIPuzzleGridComponent> _puzzleDic = new Dictionary<string, UIPuzzleGridComponent>();

    /// <summary>
    /// Puzzle cells covered by the piece at the current snapped position; a covered cell that is
    /// already complete is still recorded here.
    /// </summary>
    private Dictionary<string, Vector2> _coverDic = new Dictionary<string, Vector2>();

    /// <summary>
    /// Completion flag (0 or 1) per bit index of PuzzleGridData; stays empty until the data first
    /// changes from 0, and a missing key counts as incomplete.
    /// </summary>
    private Dictionary<int, int> GridProgressDic = new Dictionary<int, int>();

    private GameObject XianZi_Effect;

    private GameObject RefreshContainer;

    private GameObject BuyBtn;

    private GameObject RotationBtn;

    private GameObject RefreshBtn;

    private GameObject CmpBtn;

    private UILabel GridLabel;

    private UILabel RemainCountLabel;

    private UILabel BuyCostLabel;

    private uint _boxId = 0;
    /// <summary>
    /// Setting the id also reloads currentGridBox, so the two always describe the same piece.
    /// </summary>
    public uint BoxId {
        get { return this._boxId; }
        set
        {
            this._boxId = value;
            this.currentGridBox = ViSealedDB<Boxes>.Data(_boxId);
        }
    }

    private Boxes currentGridBox;

    private int _puzzleId = 0;
    /// <summary>
    /// Setting the id also reloads currentFairyPuzzle, which supplies the background, puzzle
    /// rectangle and refresh limit.
    /// </summary>
    public int PuzzleId
    {
        get { return this._puzzleId; }
        set
        {
            this._puzzleId = value;
            this.currentFairyPuzzle = ViSealedDB<FairyColorStruct>.Data(_puzzleId);
        }
    }

    private FairyColorStruct currentFairyPuzzle;

    private bool checkPass = false;

    /// <summary>
    /// Last snapped cell offset of the dragged piece; coverage is only recomputed when the snapped
    /// offset differs from this.
    /// </summary>
    public Vector2 currentPutGridPos;

    private int _cmpGridCount = 0;

    private int _totalGridCount = 0;

    private ulong _puzzleGridData = 0ul;
    /// <summary>
    /// Each bit of the value marks one completed puzzle cell; bit n is cell (n % boxes_line, n /
    /// boxes_line) relative to the puzzle origin.
    /// </summary>
    public ulong PuzzleGridData {
        get { return this._puzzleGridData; }
        set
        {
            // The table is rebuilt only when the value changes, so assigning the same mask twice
            // costs nothing.
            if (this._puzzleGridData != value)
            {
                this._puzzleGridData = value;
                this.GridProgressDic.Clear();
                int count = puzzleMaxWidth * puzzleMaxHeight;
                for (int index = 0; index < count; index++)
                {
                    // Shift binds tighter than &, so this reads bit index; for a mask of 5 (binary
                    // 101) indexes 0 and 2 get 1 and all others 0.
                    GridProgressDic.Add(index, ((_puzzleGridData >> index & 0x01) > 0) ? 1 : 0);
                }
            }
        }
    }

    private ReceiveDataFairyMaidenProperty fairyMaiden;

    public override void AddReference()
    {
        base.AddReference();

        // transform.Find returns null for a missing path, so each of these children must exist
        // under AnchorCenter or the following GetComponent or gameObject access throws.
        PuzzleTexture = transform.Find("AnchorCenter/PuzzleTexture").GetComponent<UITexture>();
        SelectGridContainer = transform.Find("AnchorCenter/SelectGridContainer").gameObject;
        GridPrefab = transform.Find("AnchorCenter/GridPrefab").gameObject;
        DragGridPrefab = transform.Find("AnchorCenter/DragGridPrefab").gameObject;
        DragGridContainer = transform.Find("AnchorCenter/DragGridContainer").gameObject;
        DropGridContainer = transform.Find("AnchorCenter/DropGridContainer").gameObject;
        DropGridPrefab = transform.Find("AnchorCenter/DropGridPrefab").gameObject;
        XianZi_Effect = transform.Find("AnchorCenter/XianZi_Effect").gameObject;
        GridLabel = transform.Find("AnchorCenter/GridLabel").GetComponent<UILabel>();
        BuyCostLabel = transform.Find("AnchorCenter/BuyCostLabel").GetComponent<UILabel>();

        RemainCountLabel = transform.Find("AnchorCenter/RefreshContainer/RemainCountLabel").GetComponent<UILabel>();
        RefreshContainer = transform.Find("AnchorCenter/RefreshContainer").gameObject;
        BuyBtn = transform.Find("AnchorCenter/BuyBtn").gameObject;
        RotationBtn = transform.Find("AnchorCenter/RotationBtn").gameObject;
        RefreshBtn = transform.Find("AnchorCenter/RefreshContainer/RefreshBtn").gameObject;
        CmpBtn = transform.Find("AnchorCenter/CmpBtn").gameObject;
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(BuyBtn).onClick = _BuyBtnOnClick;
        UIEventListener.Get(RotationBtn).onClick = _RotationBtnOnClick;
        UIEventListener.Get(RefreshBtn).onClick = _RefreshBtnOnClick;
        UIEventListener.Get(CmpBtn).onClick = _CmpBtnOnClick;
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        // Ends the property callback handles so no further property changes reach this panel after
        // it stops listening.
        removePropertyListener();
    }

    private ViAsynCallback<ViReceiveDataNode, object> _PuzzlePictureCallback = new ViAsynCallback<ViReceiveDataNode, object>();

    private ViAsynCallback<ViReceiveDataNode, object> _RefreshCountCallback = new ViAsynCallback<ViReceiveDataNode, object>();

    private ViAsynCallback<ViReceiveDataNode, object> _PuzzleBoxCallback = new ViAsynCallback<ViReceiveDataNode, object>();

    private ViAsynCallback<ViReceiveDataNode, object> _PuzzlePictureIDCallback = new ViAsynCallback<ViReceiveDataNode, object>();

    private ViAsynCallback<ViReceiveDataNode, object> _PuzzleBuySingleCountCallback = new ViAsynCallback<ViReceiveDataNode, object>();

    /// <summary>
    /// Calls removePropertyListener first, so each handle is ended before it is attached again and
    /// a second SetData does not leave earlier attachments active.
    /// </summary>
    private void addPropertyListener()
    {
        removePropertyListener();
        fairyMaiden.PictureData.CallbackList.Attach(this._PuzzlePictureCallback, this._OnPuzzlePictureCallBack);
        fairyMaiden.BoxID.CallbackList.Attach(this._PuzzleBoxCallback, this._OnPuzzleBoxCallBack);
        fairyMaiden.RefreshCount.CallbackList.Attach(this._RefreshCountCallback, this._OnRefreshCountCallBack);
        fairyMaiden.PictureID.CallbackList.Attach(this._PuzzlePictureIDCallback, this._OnPuzzlePictureIDCallBack);
        fairyMaiden.BuySingleCount.CallbackList.Attach(this._PuzzleBuySingleCountCallback, this._OnPuzzleBuySingleCountCallBack);
    }

    private void removePropertyListener()
    {
        this._PuzzleBoxCallback.End();
        this._RefreshCountCallback.End();
        this._PuzzlePictureCallback.End();
        this._PuzzlePictureIDCallback.End();
        this._PuzzleBuySingleCountCallback.End();
    }

    /// <summary>
    /// Order matters: listeners are removed before fairyMaiden is replaced, the ids and mask are
    /// copied before initView reads currentFairyPuzzle and currentGridBox, and callbacks are
    /// attached only once the fields match the new object.
    /// </summary>
    public void SetData(ReceiveDataFairyMaidenProperty value) {
        this.removePropertyListener();
        this.fairyMaiden = value;
        this.PuzzleId = (int)fairyMaiden.PictureID;
        this.BoxId = (uint)fairyMaiden.BoxID;
        this.PuzzleGridData = (ulong)fairyMaiden.PictureData;
        this.addPropertyListener();
        this.initView();
	}

    private void initView()
    {
        // The same PNG path feeds both the coloured puzzle texture and the greyed atlas, so the
        // grey sprites cut from it line up with the picture.
        string path = SysInfosVars.GetPNGFileName(currentFairyPuzzle.Background);
        PuzzleTexture.textureName = path;

        UIPuzzleGreyGridAtlas = transform.Find("AnchorCenter/UIPuzzleGreyGridAtlas").GetComponent<UIAtlas>();

        // A fresh material with the greyed shader is made on each call and given to the atlas,
        // which then renders its sprites from the background texture.
        Shader shader = Shader.Find("Unlit/Transparent Greyed");
        Material mat = new Material(shader);
        UIPuzzleGreyGridAtlas.spriteMaterial = mat;
        mat.mainTexture = ResourceModule.LoadAsset<Texture2D>(path, ResType.T_UIDynamicTexture);

        //To add the uiatlas data
        UIPuzzleGreyGridAtlas.spriteList.Clear();
        for (int i = 0; i < puzzleMaxWidth; i++)
        {
            for (int j = 0; j < puzzleMaxHeight; j++)
            {
                UISpriteData spData = new UISpriteData();
                spData.name = i + "_" + j;
                spData.x = i * puzzleGridWidth;
                spData.y = j * puzzleGridWidth;
                spData.width = puzzleGridWidth;
                spData.height = puzzleGridWidth;
                UIPuzzleGreyGridAtlas.spriteList.Add(spData);
            }
        }

        UpdatePuzzleGridView();
        updateGridSelectView();
        updateRemainCountView();
        updateBuyCostView();
    }

    private void UpdatePuzzleGridView(bool showEffect = false)
    {
        // slot_standard is the board index of the puzzle's first cell in row-major order over 6
        // columns; for 7, sx = 1 and sy = 1.
        int slot_standard = currentFairyPuzzle.slot_standard;
        int boxes_line = currentFairyPuzzle.boxes_line;
        int boxes_column = currentFairyPuzzle.boxes_column;

        int sx = slot_standard % puzzleMaxWidth;
        int sy = slot_standard / puzzleMaxWidth;

        // Drop cells are built only on the first call; later calls just refresh completion on the
        // existing cells.
        if (_puzzleDic.Count == 0) {
            _totalGridCount = 0;
            for (int i = 0; i < puzzleMaxWidth; i++) {
                for (int j = 0; j < puzzleMaxHeight; j++) {
                    bool isCmp = false;
                    // A cell belongs to the puzzle when it lies in the rectangle of boxes_line
                    // columns and boxes_column rows starting at (sx, sy); only these are stored
                    // and counted in _totalGridCount.
                    if (i >= sx && i < sx + boxes_line && j >= sy && j < sy + boxes_column) {
                        isCmp = true;
                    }
                    Vector2 gridPos = new Vector2(i, j);
                    GameObject gridObj = NGUITools.AddChild(DropGridContainer, DropGridPrefab);
                    gridObj.SetActive(true);
                    gridObj.name = "Grid_" + gridPos.x + "_" + gridPos.y;
                    // Rows grow downward on screen, so y is multiplied by a negative width.
                    gridObj.transform.localPosition = new Vector3(gridPos.x * puzzleGridWidth, gridPos.y * -puzzleGridWidth, 0);
                    UIPuzzleGridComponent pgRc = gridObj.GetComponent<UIPuzzleGridComponent>();
                    if (pgRc == null) {
                        pgRc = gridObj.AddComponent<UIPuzzleGridComponent>();
                        pgRc.init();
                    }
                    pgRc.SetData(this, gridPos, isCmp);
                    if(isCmp){
                        _puzzleDic[gridPos.x + "_" + gridPos.y] = pgRc;
                        _totalGridCount += 1;
                    }
                }
            }
        }

        //update
        _cmpGridCount = 0;
        foreach (KeyValuePair<string, UIPuzzleGridComponent> kv in _puzzleDic) {
            UIPuzzleGridComponent pgRc = kv.Value;
            // Converts a board cell to its puzzle-relative index; with sx = 1, sy = 1 and
            // boxes_line = 4, cell (3, 2) becomes (2, 1) and index 2 + 1 * 4 = 6, the seventh bit.
            Vector2 position = pgRc.gridPos - (new Vector2(sx, sy));
            int key = (int)(position.x + position.y * boxes_line);
            bool isCmp = false;
            if (GridProgressDic.ContainsKey(key) && GridProgressDic[key] == 1) {
                isCmp = true;
                _cmpGridCount += 1;
            }
            pgRc.CmpPuzzleGrid(isCmp, showEffect);
        }

        updateGridProgressView(showEffect);
    }

    private void updateGridSelectView()
    {
        //先计算box的宽度
        _gridDic.Clear();
        // Box slots are 1-based and row-major over boxes_line columns; with boxes_line = 3, slot 5
        // gives (4 % 3, 4 / 3) = (1, 1), and slots of 0 or less are skipped.
        foreach (int slot in currentGridBox.kBoxeSlot.Array)
        {
            if (slot > 0)
            {
                int sx = (slot - 1) % currentGridBox.boxes_line;
                int sy = (slot - 1) / currentGridBox.boxes_line;
                Vector2 position = new Vector2(sx, sy);
                _gridDic[sx + "_" + sy] = position;
            }
        }

        int childCount2 = this.SelectGridContainer.transform.childCount;
        // Children are destroyed from the last index down so removing one does not shift the
        // indexes still to be visited.
        for (int i = this.SelectGridContainer.transform.childCount - 1; i > -1; i--)
        {
            GameObject go = this.SelectGridContainer.transform.GetChild(i).gameObject;
            NGUITools.Destroy(go);
        }

        // -1 marks an unset bound; the preview uses 50-pixel cells rather than the board's 63.
        int minX = -1;
        int maxX = -1;
        int minY = -1;
        int maxY = -1;
        int width = 50;
        foreach (KeyValuePair<string, Vector2> kv in _gridDic) {
            Vector2 position = kv.Value;
            GameObject gridObj = NGUITools.AddChild(SelectGridContainer, GridPrefab);
            gridObj.SetActive(true);
            gridObj.name = "DragGrid_" + position.x + "_" + position.y;
            gridObj.transform.localPosition = new Vector3(position.x * width, position.y * -width, 0);
            if (minX == -1) {
                minX = (int)position.x;
            } else if((int)position.x < minX) {
                minX = (int)position.x;
            }
            if (maxX == -1) {
                maxX = (int)position.x;
            } else if ((int)position.x > maxX) {
                maxX = (int)position.x;
            }
            if (minY == -1) {
                minY = (int)position.y;
            } else if ((int)position.y < minY) {
                minY = (int)position.y;
            }
            if (maxY == -1) {
                maxY = (int)position.y;
            } else if ((int)position.y > maxY) {
                maxY = (int)position.y;
            }
        }

        UIPuzzleDragGrid uiDrag = SelectGridContainer.GetComponent<UIPuzzleDragGrid>();
        if (uiDrag == null) {
            // The drag component is added once per container and given this panel, so later piece
            // changes reuse it.
            uiDrag = SelectGridContainer.AddComponent<UIPuzzleDragGrid>();
            uiDrag.cloneOnDrag = true;
            uiDrag.initData(this);
        }

        BoxCollider bc = SelectGridContainer.GetComponent<BoxCollider>();
        if (bc == null) {
            bc = SelectGridContainer.AddComponent<BoxCollider>();
        }
        // The collider spans the bounding box of the piece cells; for cells (0,0) and (1,0) it is
        // 100 by 50, centred at (50, -25). With no cells the bounds stay -1 and it becomes 50 by
        // 50.
        bc.size = new Vector3((maxX - minX + 1) * width, (maxY - minY + 1) * width, 0);
        bc.center = new Vector3(bc.size.x / 2.0f + minX * width, -bc.size.y / 2.0f - minY * width, 0);

        Vector3 listMinV = new Vector3(55f, 197f, 0);
        Vector3 listMaxV = new Vector3(296f, -223f, 0);
        // Places the preview between two fixed corners after subtracting its size; for a 100 by 50
        // piece this gives (55 + 98, 197 - 86.5) = (153, 110.5).
        SelectGridContainer.transform.localPosition = listMinV + (listMaxV - new Vector3(bc.size.x, -bc.size.y, 0)) / 2.0f;
    }

    /// <summary>
    /// Fills the drag container with full-size 63-pixel copies of the piece cells, using the same
    /// offsets as the preview, and returns the container so its position can be compared with the
    /// drop container in Update.
    /// </summary>
    public GameObject AddDragGrid() {
        RemoveDragGrid();
        
        foreach (KeyValuePair<string, Vector2> kv in _gridDic) {
            Vector2 position = kv.Value;
            GameObject gridObj = NGUITools.AddChild(DragGridContainer, DragGridPrefab);
            gridObj.SetActive(true);
            gridObj.name = "DragGrid_" + position.x + "_" + position.y;
            gridObj.transform.localPosition = new Vector3(position.x * puzzleGridWidth, position.y * -puzzleGridWidth, 0);
        }

        return DragGridContainer;
    }

    public void RemoveDragGrid() {
        int childCount2 = this.DragGridContainer.transform.childCount;
        for (int i = this.DragGridContainer.transform.childCount - 1; i > -1; i--)
        {
            GameObject go = this.DragGridContainer.transform.GetChild(i).gameObject;
            NGUITools.Destroy(go);
        }
    }

    private void Update()
    {
        if (!isDraging)
        {
            return;
        }

        // Offset of the dragged piece from the board origin in pixels; y is negated below because
        // board rows run downward.
        Vector3 pos = DragGridContainer.transform.localPosition - DropGridContainer.transform.localPosition;
        int gridx = 0;
        float calGridx = pos.x / puzzleGridWidth;
        if (calGridx > 0)
        {
            // Rounds half away from zero, since a plain int cast truncates toward zero; 100 pixels
            // gives 1.587 + 0.5, so cell 2, and -40 pixels gives -0.635 - 0.5 = -1.135, so cell
            // -1.
            gridx = (int)(calGridx + 0.5f);
        }
        else
        {
            gridx = (int)(calGridx - 0.5f);
        }

        int gridy = 0;
        float calGridy = -pos.y / puzzleGridWidth;
        if (calGridy > 0)
        {
            gridy = (int)(calGridy + 0.5f);
        }
        else
        {
            gridy = (int)(calGridy - 0.5f);
        }

        calculateCoverGrids(gridx, gridy);
    }

    private void calculateCoverGrids(int gridx, int gridy) {
        Vector2 putGridPos = new Vector2(gridx, gridy);
        // Skipping unchanged offsets avoids rebuilding _coverDic and refreshing every drop cell
        // each frame.
        if (currentPutGridPos.x != gridx || currentPutGridPos.y != gridy)
        {
            currentPutGridPos = putGridPos;
            _coverDic.Clear();
            checkPass = true;
            foreach (KeyValuePair<string, Vector2> kv in _gridDic)
            {
                Vector2 position = kv.Value;
                Vector2 covergridPos = position + putGridPos;

                string key = covergridPos.x + "_" + covergridPos.y;
                // A piece cell that falls outside the puzzle rectangle or onto a completed cell
                // makes the whole drop fail, but the other covered cells are still recorded for
                // highlighting.
                if (_puzzleDic.ContainsKey(key) == false)
                {
                    checkPass = false;
                }
                else
                {
                    if (_puzzleDic[key].isCmp == true)
                    {
                        checkPass = false;
                    }
                    _coverDic[key] = covergridPos;
                }
            }

            foreach (KeyValuePair<string, UIPuzzleGridComponent> kv in _puzzleDic)
            {
                UIPuzzleGridComponent puzzleGrid = kv.Value;
                // Every puzzle cell gets the full cover set and the pass flag, so cells that are
                // no longer covered can also update their look.
                puzzleGrid.updateColliderView(_coverDic, checkPass);
            }
        }
    }

    public void stopGridDrag() {
        isDraging = false;
        if (checkPass) {
            if (_coverDic.Count > 0) {
                Vector2 gridPos = new Vector2();
                // Only the first covered cell is used; its puzzle-relative slot plus the box id
                // identify the placement to the server.
                foreach (KeyValuePair<string, Vector2> kv in _coverDic)
                {
                    gridPos = kv.Value;
                    break;
                }
                int slot_standard = currentFairyPuzzle.slot_standard;
                int sx = slot_standard % puzzleMaxWidth;
                int sy = slot_standard / puzzleMaxWidth;
                Vector2 position = gridPos - (new Vector2(sx, sy));
                // Slot is 1-based and row-major over boxes_line; with origin (1, 1), boxes_line =
                // 4 and cell (2, 3), it is 1 + 2 * 4 + 1 = 10.
                byte puzzleGridPos = (byte)(position.x + position.y * currentFairyPuzzle.boxes_line + 1);
                PlayerCellInvoker.ComposeFairyMaiden(Player.LocalPlayer, (uint)currentGridBox.ID, puzzleGridPos);

                foreach (KeyValuePair<string, Vector2> kv in _coverDic)
                {
                    Vector2 covergridPos = kv.Value;
                    UIPuzzleGridComponent puzzleGrid = _puzzleDic[covergridPos.x + "_" + covergridPos.y];
                    // Covered cells are reset here; the completed state arrives later through the
                    // picture data callback.
                    puzzleGrid.initView();
                }
            }
        } else {
            foreach (KeyValuePair<string, Vector2> kv in _coverDic)
            {
                Vector2 covergridPos = kv.Value;
                UIPuzzleGridComponent puzzleGrid = _puzzleDic[covergridPos.x + "_" + covergridPos.y];
                puzzleGrid.initView();
            }
        }
    }

    //========================================================================================
    #region 监听

    private void _OnPuzzlePictureCallBack(uint eventID, ViReceiveDataNode node, object oldValue)
    {
        // New completion mask from the server; the setter rebuilds GridProgressDic only when it
        // differs.
        ulong PuzzleGridData = (node as ViReceiveDataUInt64).Value;
        this.PuzzleGridData = PuzzleGridData;
        this.UpdatePuzzleGridView(true);
        // With showEffect true, updateGridProgressView does not request the reward itself; here a
        // waiting window opens and the reward is requested after the effect coroutine.
        if (_cmpGridCount >= _totalGridCount) { //game complete;
            UIWaitingResponseWnd.OpenResponseWnd (2, false, string.Empty);
            this.StartCoroutine(CmpEnumerator());
		}
    }

    private void _OnRefreshCountCallBack(uint eventID, ViReceiveDataNode node, object oldValue)
    {
        updateRemainCountView();
    }

    private void _OnPuzzleBoxCallBack(uint eventID, ViReceiveDataNode node, object oldValue)
    {
        // A new box from the server replaces the piece and rebuilds the preview and _gridDic.
        BoxId = (node as ViReceiveDataUInt32).Value;
        updateGridSelectView();
    }

    private void _OnPuzzlePictureIDCallBack(uint eventID, ViReceiveDataNode node, object oldValue)
    {
        // A changed picture id closes this panel through the parent controller and marks the
        // finish effect to be shown.
        _GetController().GetParent().Back();
        
        AllWndInstance.Instance.RewardShowViewWndInstance.ShowJiangHuQiYuFinishEffect=true;
    }

    private void _OnPuzzleBuySingleCountCallBack(uint eventID, ViReceiveDataNode node, object oldValue)
    {
        updateBuyCostView();
    }
    #endregion
    //========================================================================================

    private void updateBuyCostView() {
        // Cost depends on how many single purchases have been made, taken from
        // fairyMaiden.BuySingleCount.
        CostItemStruct costStruct = LocalPlayerControler.Instance.BuyCostItemStruct(fairyMaiden.BuySingleCount.Value);
        this.BuyCostLabel.text = costStruct.BoxBuySingle.ToString();
    }

    /// <summary>
    /// With refreshes left, the refresh area is shown and the complete button hidden; at zero or
    /// below, only the complete button is shown.
    /// </summary>
    private void updateRemainCountView() {
        int remainCount = this.remainCount();
        if (remainCount > 0)
        {
            this.RefreshContainer.SetActive(true);
            this.CmpBtn.SetActive(false);
            this.RemainCountLabel.text = remainCount.ToString();
            // The count turns red once it falls below the configured alert threshold.
            if (remainCount < ConstValue.RefreshAlertRedCount.Value)
            {
                this.RemainCountLabel.color = Color.red;
            }
            else
            {
                this.RemainCountLabel.color = Color.white;
            }
        }
        else
        {
            this.RefreshContainer.SetActive(false);
            this.CmpBtn.SetActive(true);
        }
    }

    private int remainCount() {
        // Remaining refreshes are the picture's limit minus those already used; this can go
        // negative, which is treated like zero.
        return this.currentFairyPuzzle.MaxRefeashCount - fairyMaiden.RefreshCount.Value;
    }

    private void updateGridProgressView(bool showEffect) {
        this.GridLabel.text = _cmpGridCount + "/" + _totalGridCount;
        // Without the effect, such as when initView opens an already finished puzzle, the reward
        // is requested at once.
        if (showEffect == false && _cmpGridCount >= _totalGridCount)
        {
            OnConfirmCallBack(1, null);
        }
    }

    private IEnumerator CmpEnumerator() {
        // Turning the effect off before on restarts it even if it was already active.
        this.XianZi_Effect.SetActive(false);
        this.XianZi_Effect.SetActive(true);
        // The reward request is delayed 3.5 seconds so the effect can play first.
        yield return new WaitForSeconds(3.5f);
        OnConfirmCallBack(1, null);
        yield return null;
    }

    //========================================================================================
    #region UIAlertWnd Callback
    private void OnConfirmCallBack(int action, ArrayList callBackData = null)
    {
        // Only action 1 requests the reward; any other action from the alert window does nothing.
        if (action == 1)
        {
            PlayerCellInvoker.PlayerRequestComposeReward(Player.LocalPlayer);

            // The analytics event is sent only for local player ids of 20 or more.
            if (Player.LocalPlayer.ID >= 20) {
                TalkingDataGA.OnEvent("1005");
            }
        }
    }
    #endregion

	#region
	private void _CmpBtnOnClick(GameObject go) {
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ALERT);
        // Asks the player to confirm finishing; the confirm result is routed to OnConfirmCallBack.
        AllWndInstance.Instance.AlertWndInstance.SetData(_GetTextName(503),
            ViSealedDB<UITextStruct>.Data(505).Name,
            3,
            OnConfirmCallBack,
            null,
            null,
            null,
            UIAlertWnd.E_AlertWndPriority.E_AlertWndPriority_Normal);
    }

    private void _RefreshBtnOnClick(GameObject go)
    {
        // With no refreshes left a notice is shown and no request is sent.
        if (remainCount() <= 0)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty,_GetTextName(507));
            return;
        }

        // Shows a short waiting window while the refresh request goes out.
        UIWaitingResponseWnd.OpenResponseWnd(0.5f, false, string.Empty);
        PlayerCellInvoker.RefreshFairyMaidenBox(Player.LocalPlayer);
    }

    private void _RotationBtnOnClick(GameObject go) {
        // rotation_num is the id of another box record; the piece is swapped locally without a
        // server request, and 0 or less means no rotation.
        if (this.currentGridBox.rotation_num > 0) {
            this.BoxId = (uint)this.currentGridBox.rotation_num;
            this.updateGridSelectView();
        } else {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(509));
        }
    }

    private void _BuyBtnOnClick(GameObject go) {
        // The player's YuanBao is checked against the constant BuyLatticesCost, not the value
        // shown in BuyCostLabel.
        if (Player.LocalPlayer.Property.YuanBao.Value < ConstValue.BuyLatticesCost.Value)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(510));
        }
        else
        {
            PlayerCellInvoker.BuyFairyMaidenBox(Player.LocalPlayer);
        }
    }
	#endregion

	#region
	/// <summary>
	/// Going back shows the same confirmation dialog as the complete button.
	/// </summary>
	public void _BackBtnOnClick(GameObject go = null)
    {
        _CmpBtnOnClick(null);
    }

	#endregion
}
