/*
 * Leaves fading afterimages of a character on demand. Each ManualRenderOneTile call renders the
 * character from the active main camera's viewpoint into a pooled TileBoard's texture, using the
 * shared tile camera and GhostShader, and stands that board at the character's spot facing the
 * camera. Each held board is wrapped in a TimedTile. Update counts every TimedTile down, fading
 * its alpha to zero, then hands the board back to TilePool. Once MaxFrames tiles are held, a tile
 * that has already started fading is re-rendered instead of a new board being drawn, and disabling
 * the component returns every held board.
 */
using UnityEngine;
using System.Collections.Generic;

public class ManualTileGhost : MonoBehaviour
{
    public static readonly string GhostShaderName = "<<Haymaker>>/UnlitTileGhostWhite";
    /// <summary>
    /// Filled once by Shader.Find in Awake and shared by all instances, so later instances skip the
    /// lookup.
    /// </summary>
    public static Shader GhostShader;
    private Camera _camera;
    /// <summary>
    /// Pairs one pooled board with a lifetime: leftTime runs from period down past zero, and ratio
    /// = leftTime / period drives the board's alpha.
    /// </summary>
    [System.Serializable]
    public class TimedTile
    {
        public TileBoard board;

        public Color color = Color.white;
        public float period;
        float leftTime;

        public TimedTile(float _period, Color _color, TileBoard _board)
        {
            // The 0.01 floor keeps ratio from dividing by zero or by a negative period.
            period = Mathf.Max(0.01f, _period);
            color = _color;
            leftTime = period;
            board = _board;
        }

        public float ratio
        {
            get { return leftTime / period; }
        }

        public bool Update(float deltaTime)
        {
            leftTime -= deltaTime;

            // Lerp clamps its t to 0..1, so alpha falls linearly from 1 and stays at 0 once
            // leftTime goes negative; with period 0.5, after 0.25 s ratio is 0.5 and alpha 0.5.
            color.a = Mathf.Lerp(0f, 1f, ratio);
            board.SetTileColor(color);

            // Returns false on the call where leftTime reaches or passes zero, which tells the
            // owner to release this tile.
            return ratio > 0;
        }

        public void Release()
        {
            TilePool.instance().ReleaseTileBoard(board);
            // Cleared after returning the board so this wrapper no longer reaches a board the pool
            // may hand to someone else.
            board = null;
        }

    }

    [Header("残影的数量上限")]
    public int MaxFrames = 6;
    /// <summary>
    /// Tiles currently on screen; each entry owns its pooled board until Release.
    /// </summary>
    private List<TimedTile> listUsingTiles = new List<TimedTile>();

    void ReleaseTiles()
    {
        for (int i = 0; i < listUsingTiles.Count; i++)
        {
            listUsingTiles[i].Release();
        }
        listUsingTiles.Clear();
    }

    void OnEnable()
    {
        // Only high render quality keeps the component running; otherwise it switches itself off
        // at once, which also runs OnDisable.
        if (!RenderQualityManager.IsHighLevel())
        {
            enabled = false;
            return;
        }
    }

    void OnDisable()
    {
        ReleaseTiles();
    }

    void Awake()
    {
        // At low quality _camera stays null, so ManualRenderOneTile stops at its first check.
        if (RenderQualityManager.IsLowLevel())
        {
            return;
        }
        _camera = TilePool.instance().TileCamera;
        _camera.enabled = false;
        // Narrows the shared tile camera to the one layer named by that constant: NameToLayer
        // gives the layer index and the shift turns it into a one-bit mask.
        _camera.cullingMask = 1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_DynamicLight);
        if (!GhostShader)
        {
            GhostShader = Shader.Find(GhostShaderName);
        }
    }

    void Update()
    {
        if (RenderQualityManager.IsLowLevel())
        {
            return;
        }
        // Expired tiles are gathered first and removed after the loop, because removing from
        // listUsingTiles inside its own foreach would throw.
        List<TimedTile> OutdatedTiles = new List<TimedTile>();
        foreach (TimedTile t in listUsingTiles)
        {
            if (t.Update(Time.deltaTime) == false)
            {
                OutdatedTiles.Add(t);
            }
        }
        foreach (TimedTile t in OutdatedTiles)
        {
            t.Release();
            listUsingTiles.Remove(t);
        }
        OutdatedTiles = null;
        // With nothing left to fade the component turns itself off; OnDisable then finds an empty
        // list.
        if (listUsingTiles.Count == 0)
        {
            enabled = false;
        }
    }

    /// <summary>
    /// Returns the tile with the lowest ratio below 1, the one furthest into its fade; a tile not
    /// yet updated sits at exactly 1 and is never picked, so this is null when every tile is fresh
    /// and the caller then draws nothing.
    /// </summary>
    TimedTile GetReusableTile()
    {
        TimedTile tile = null;
        float minRatio = 1.0f;
        foreach (TimedTile t in listUsingTiles)
        {
            if (t.ratio < minRatio)
            {
                tile = t;
                minRatio = t.ratio;
            }
        }
        return tile;
    }

    /// <summary>
    /// 手动生成一帧残影tile
    /// </summary>
    /// <param name="period">存在时间</param>
    /// <param name="ghostColor">残影的颜色</param>
    public void ManualRenderOneTile(float period, Color ghostColor)
    {
        // Nothing is drawn without the tile camera from Awake, a BloodBar on this object, and a
        // living entity behind it.
        if (_camera == null)
        {
            return;
        }
        var charMove = GetComponent<BloodBar>();
        if (!charMove)
        {
            return;
        }
        GameBattleEntity entity = GameEntityManager.Get(charMove.mCharacterID);
        if (entity == null || entity.HP <= 0)
        {
            return;
        }

        TimedTile tile = null;
        // Past the cap an existing tile is re-rendered in place and keeps its own period, color
        // and remaining time, so the arguments reach only newly created tiles.
        if (listUsingTiles.Count >= MaxFrames)//reuse old tile
        {
            tile = GetReusableTile();
        }
        else
        {
            tile = new TimedTile(period, ghostColor, TilePool.instance().RequestTileBoard());
            listUsingTiles.Add(tile);
        }

        if (tile == null)
        {
            return;
        }

        Camera cameraMain = cMainCameraManager.CurrentActiveCamera();
        if (cameraMain == null)
        {
            return;
        }
        TileBoard board = tile.board;
        board._object.SetActive(true);
        // The skybox stays cleared and the tile camera enabled from here until both are undone
        // near the end; no return sits in between.
        Material oldskybox = RenderSettings.skybox;
        RenderSettings.skybox = null;
        _camera.enabled = true;

        float clipnear = cameraMain.nearClipPlane;
        float clipfar = cameraMain.farClipPlane;
        // The tile camera copies the main camera's pose, clip planes, field of view and aspect, so
        // the ghost is seen from the player's viewpoint.
        _camera.transform.position = cameraMain.transform.position;
        _camera.transform.rotation = cameraMain.transform.rotation;
        _camera.farClipPlane = clipfar;
        _camera.nearClipPlane = clipnear;
        _camera.fieldOfView = cameraMain.fieldOfView;
        _camera.aspect = cameraMain.aspect;
        _camera.targetTexture = board._texture;
        // The character's pivot in camera space; the camera looks down -z, so scaling by near/|z|
        // carries a 2-wide, 2-tall window (x-1..x+1, y..y+2) at the character's depth onto the
        // near plane. E.g. near 0.3, z -10, x 2 gives prep 0.03, right 0.09, left 0.03.
        Vector3 cameraPos = _camera.worldToCameraMatrix.MultiplyPoint(gameObject.transform.position);
        float prep = Mathf.Abs(clipnear / cameraPos.z);
        float right = (cameraPos.x + 1f) * prep;
        float left = (cameraPos.x - 1f) * prep;
        float top = (cameraPos.y + 2f) * prep;
        float bottom = cameraPos.y * prep;

        _camera.projectionMatrix = PerspectiveOffCenter(left, right, bottom, top, clipnear, clipfar);
        // The board stands at the character's pivot, and LookAt turns its +z toward the camera,
        // the side TileBoard's quad shows front-facing and unmirrored.
        board._object.transform.position = gameObject.transform.position;
        board._object.transform.LookAt(_camera.transform);

        // Camera and character move up by the same 8000 units, so the character keeps its place in
        // the tight frustum while objects left at the original height no longer share that frame.
        _camera.transform.position = new Vector3(_camera.transform.position.x, _camera.transform.position.y + 8000f, _camera.transform.position.z);
        gameObject.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + 8000f, gameObject.transform.position.z);

        // With an empty replacement tag every object the camera sees is drawn with GhostShader
        // instead of its own shader.
        _camera.RenderWithShader(GhostShader, string.Empty);

        // Takes the 8000 shift back off both, so the character ends where it started.
        _camera.transform.position = new Vector3(_camera.transform.position.x, _camera.transform.position.y - 8000f, _camera.transform.position.z);
        gameObject.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y - 8000f, gameObject.transform.position.z);

        _camera.enabled = false;
        RenderSettings.skybox = oldskybox;

        // The fresh image shows white and fully opaque until TimedTile.Update sets the tile's own
        // color and fading alpha.
        board.SetTileColor(Color.white);
    }

    /// <summary>
    /// Builds the standard off-center perspective matrix in glFrustum layout: x and y scale the
    /// window to clip space, a and b shift it for uneven bounds (both 0 when left = -right and
    /// bottom = -top), c and d map depth near..far to -1..1, and e puts -z into w for the divide.
    /// </summary>
    static Matrix4x4 PerspectiveOffCenter(float left, float right, float bottom, float top, float near, float far)
    {
        float x = 2.0F * near / (right - left);
        float y = 2.0F * near / (top - bottom);
        float a = (right + left) / (right - left);
        float b = (top + bottom) / (top - bottom);
        float c = -(far + near) / (far - near);
        float d = -(2.0F * far * near) / (far - near);
        float e = -1.0F;
        Matrix4x4 m = new Matrix4x4();
        m[0, 0] = x; m[0, 1] = 0; m[0, 2] = a; m[0, 3] = 0;
        m[1, 0] = 0; m[1, 1] = y; m[1, 2] = b; m[1, 3] = 0;
        m[2, 0] = 0; m[2, 1] = 0; m[2, 2] = c; m[2, 3] = d;
        m[3, 0] = 0; m[3, 1] = 0; m[3, 2] = e; m[3, 3] = 0;
        return m;
    }
}
