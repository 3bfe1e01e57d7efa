/*
 * Draws a continuous trail of afterimages behind a character. On enable it takes MaxFrame boards
 * from TilePool as a ring, and Update renders the character into the next slot every 1/Fps seconds
 * through the shared tile camera, the same way ManualTileGhost does but with each object's own
 * shaders. Between captures every board's alpha is recomputed from its age in the ring, so the
 * oldest reaches zero just before it is overwritten. When a child at a fixed path exists, its
 * drift from its starting local position shifts both where boards go and the camera during
 * rendering.
 */
using UnityEngine;
using System.Collections.Generic;

public class TileGhost : MonoBehaviour
{
    private Camera _camera;
    private bool initfinished = false;
    private List<TileBoard> _tiles;
    public Color TileColor = Color.white;
    /// <summary>
    /// Ring size; 0 leaves the ring empty and nothing is drawn.
    /// </summary>
    public int MaxFrame = 8;

    /// <summary>
    /// Captures per second; one capture every 1/Fps seconds.
    /// </summary>
    public float Fps = 6;
    protected float mElapsedTime = 0;
    /// <summary>
    /// Next ring slot to overwrite, which is also the one holding the oldest frame.
    /// </summary>
    private int currentTileIndex = 0;

    private Transform m_TransMove = null;
    private Vector3 m_v3OffSet = Vector3.zero;

    //初始化
    void init()
    {
        if (RenderQualityManager.IsLowLevel())//低画质模式下关闭残影
        {
            return;
        }
        if (initfinished)
        {
            return;
        }
        initfinished = true;

        _camera = TilePool.instance().TileCamera;
        _camera.enabled = false;
    }

    void OnEnable()
    {
        if (RenderQualityManager.IsLowLevel())//低画质模式下关闭残影
        {
            return;
        }
        // Boards from an earlier enable go back to the pool first, so after this the ring holds
        // exactly MaxFrame boards.
        if (_tiles == null)
        {
            _tiles = new List<TileBoard>();
        }
        for (int i = 0; i < _tiles.Count; i++)
        {
            TilePool.instance().ReleaseTileBoard(_tiles[i]);
        }
        _tiles.Clear();

        for (int i = 0; i < MaxFrame; i++)
        {
            TileBoard newTile = TilePool.instance().RequestTileBoard();
            newTile._object.SetActive(false);
            _tiles.Add(newTile);
        }
        currentTileIndex = 0;
        mElapsedTime = 0;

        // The child's current local position becomes the baseline; captures use only how far it
        // moves from here.
        m_TransMove = gameObject.transform.Find("Move/Root/Bip001");
        if (null != m_TransMove)
        {
            m_v3OffSet = m_TransMove.localPosition;
        }
    }

    void OnDisable()
    {
        if (_tiles != null)
        {
            for (int i = 0; i < _tiles.Count; i++)
            {
                TilePool.instance().ReleaseTileBoard(_tiles[i]);
            }
            _tiles.Clear();
        }
    }

    void Awake()
    {
        if (RenderQualityManager.IsLowLevel())//低画质模式下关闭残影
        {
            return;
        }
        init();
    }

    //残影效果过渡效果
    //进入
    public void EnterFade()
    {
        // Turning the component off hands every board back through OnDisable.
        enabled = false;
    }
    //退出
    public void QuitFade()
    {

    }

    void Update()
    {
        if (!RenderQualityManager.IsHighLevel())
        {
            return;
        }
        float flDelta = 1.0f / Fps;
        mElapsedTime += Time.deltaTime;
        TileBoard board;
        // Alpha is kept apart so each board gets its own scaled copy.
        Color color = new Color(TileColor.r, TileColor.g, TileColor.b);
        float alpha = TileColor.a;
        // Capped at one interval so the fade term below never turns negative when a frame runs
        // long.
        float deltaTime = Mathf.Min(mElapsedTime, flDelta);
        for (int i = 0, all = _tiles.Count; i < _tiles.Count; i++)
        {
            board = _tiles[i];
            // Age factor (all - (currentTileIndex - i)) % all has an operand between 1 and
            // 2*all-1, so it stays positive; with all 8 and index 3, slot 2 (newest) gets 7/8,
            // slot 4 gets 1/8, slot 3 (oldest) 0. The second term adds up to alpha/all right after
            // a capture and shrinks to 0 as the next nears, so the newest starts at full alpha and
            // all fade smoothly.
            color.a = alpha * ((all - (currentTileIndex - i)) % all) / all
                + alpha * (flDelta - deltaTime) / all / flDelta;
            board.SetTileColor(color);

        }

        if (mElapsedTime < flDelta)
        {
            return;
        }
        // Subtracting one interval rather than zeroing keeps leftover time, so captures average
        // Fps.
        mElapsedTime -= flDelta;
        generateOneFrame();

    }

    private void generateOneFrame()
    {
        // An empty ring also keeps the index wrap below from taking a modulo by zero.
        if (_tiles.Count <= 0)
        {
            return;
        }

        Camera cameraMain = cMainCameraManager.CurrentActiveCamera();
        if (cameraMain == null)
        {
            return;
        }
        TileBoard board = _tiles[currentTileIndex];
        board.SetTileColor(TileColor);
        board._object.SetActive(true);
        Material oldskybox = RenderSettings.skybox;
        RenderSettings.skybox = null;
        _camera.enabled = true;


        float clipnear = cameraMain.nearClipPlane;
        float clipfar = cameraMain.farClipPlane;
        _camera.transform.position = cameraMain.transform.position;
        _camera.transform.rotation = cameraMain.transform.rotation;
        _camera.farClipPlane = clipfar;
        _camera.nearClipPlane = clipnear;
        _camera.fieldOfView = cameraMain.fieldOfView;
        _camera.aspect = cameraMain.aspect;
        _camera.targetTexture = board._texture;
        Vector3 cameraPos = _camera.worldToCameraMatrix.MultiplyPoint(gameObject.transform.position);
        float prep = Mathf.Abs(clipnear / cameraPos.z);
        float right = (cameraPos.x + 1f) * prep;
        float left = (cameraPos.x - 1f) * prep;
        float top = (cameraPos.y + 2f) * prep;
        float bottom = cameraPos.y * prep;

        _camera.projectionMatrix = PerspectiveOffCenter(left, right, bottom, top, clipnear, clipfar);
        // Boards follow the child's drift: the object's position plus how far the child has moved
        // locally since enable.
        if (null != m_TransMove)
        {
            board._object.transform.position = gameObject.transform.position + m_TransMove.localPosition - m_v3OffSet;
        }
        else
        {
            board._object.transform.position = gameObject.transform.position;
        }
        board._object.transform.LookAt(_camera.transform);

        _camera.transform.position = new Vector3(_camera.transform.position.x, _camera.transform.position.y + 8000f, _camera.transform.position.z);
        gameObject.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + 8000f, gameObject.transform.position.z);

        if (null != m_TransMove)
        {
            // The camera takes the same drift during the render so the frame stays on the moved
            // child.
            _camera.transform.position = _camera.transform.position + m_TransMove.localPosition - m_v3OffSet;
            _camera.transform.rotation = cameraMain.transform.rotation;
        }

        _camera.Render();

        _camera.transform.position = new Vector3(_camera.transform.position.x, _camera.transform.position.y - 8000f, _camera.transform.position.z);
        gameObject.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y - 8000f, gameObject.transform.position.z);

        if (null != m_TransMove)
        {
            // Reverses the drift shift: minus the current local position, plus the baseline.
            _camera.transform.position = _camera.transform.position - m_TransMove.localPosition - (-m_v3OffSet);
            _camera.transform.rotation = cameraMain.transform.rotation;
        }

        _camera.enabled = false;
        RenderSettings.skybox = oldskybox;
        // Wraps to 0 after the last slot, so the board just drawn is newest and the next one
        // oldest.
        if ((++currentTileIndex) >= _tiles.Count)
        {
            currentTileIndex = currentTileIndex % _tiles.Count;
        }
    }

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
