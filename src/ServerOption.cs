/*
 * Renders one row of a server list as either a section title or a server entry. Init() hides every
 * part and marks the row empty. Init(category) turns the row into a title: it disables the button
 * components, shows the underline and title sprite, widens the collider and picks the title image.
 * Init(id, …) records the id and picks background, role and status sprites from the status. Start
 * hides the underline and title unless the row is already a title, so the title form of Init must
 * run before Start to keep them visible.
 */
using UnityEngine;

public class ServerOption : MonoBehaviour
{
    public UISprite sprtBackground;
    public UILabel lblServerName;
    public UISprite sprtServerState;
    public UISprite sprtExistRole;

    public UISprite sprtUnderLine;
    public UISprite sprtTitle;

    public enum EServerCategory
    {
        ESC_LAST_LOGGED_IN,
        ESC_ALL_SERVER,
    }

    public enum EServerStatus
    {
        ESS_NORMAL = 1,
        ESS_FULL = 2,
        ESS_MAINTAIN = 3,
        ESS_TITLE = 4,
        ESS_EMPTY = 5,
    }

    /// <summary>
    /// Starts as ESS_EMPTY, so a row never initialised counts as non-title when Start runs.
    /// </summary>
    private EServerStatus itemState = EServerStatus.ESS_EMPTY;

    private uint _serverId;
    public uint serverId
    {
        get { return _serverId; }
    }

    void Start()
    {
        if (itemState != EServerStatus.ESS_TITLE)
        {
            sprtUnderLine.enabled = false;
            sprtTitle.enabled = false;
        }
    }

    public void Init()
    {
        sprtBackground.enabled = false;
        lblServerName.enabled = false;
        sprtServerState.enabled = false;
        sprtExistRole.enabled = false;
        itemState = EServerStatus.ESS_EMPTY;
    }

    public void Init(EServerCategory serverState)
    {
        sprtBackground.enabled = false;
        lblServerName.enabled = false;
        sprtServerState.enabled = false;
        sprtExistRole.enabled = false;
        this.GetComponent<UIButton>().enabled = false;
        this.GetComponent<UIButtonOffset>().enabled = false;
        this.GetComponent<UIButtonScale>().enabled = false;

        sprtUnderLine.enabled = true;
        sprtTitle.enabled = true;
        // The collider is only resized when a BoxCollider is present. The new size of 640 by 64
        // stretches the title's hit area across the row.
        BoxCollider bc = this.GetComponent<BoxCollider>();
        if (null != bc)
        {
            bc.center = new Vector3(160f, 0f, -1f);
            bc.size = new Vector3(640f, 64f);
        }
        switch (serverState)
        {
            case EServerCategory.ESC_LAST_LOGGED_IN:
                {
                    sprtTitle.spriteName = "zuijindenglu";
                    // MakePixelPerfect resizes the sprite to the native size of the newly chosen
                    // image.
                    sprtTitle.MakePixelPerfect();
                }
                break;
            case EServerCategory.ESC_ALL_SERVER:
                {
                    sprtTitle.spriteName = "suoyoufuwuqi";
                    sprtTitle.MakePixelPerfect();
                }
                break;
            // An unknown category keeps the title sprite's previous image, but the row still
            // becomes a title below.
            default:
                break;
        }

        itemState = EServerStatus.ESS_TITLE; 
    }

    public void Init(uint id, bool isExistRole, EServerStatus state, string serverName = "")
    {
        _serverId = id;

        // ESS_TITLE and ESS_EMPTY fall to default: the sprites keep their previous names, but the
        // id, name text, role icon and itemState are still updated.
        switch (state)
        {
            case EServerStatus.ESS_NORMAL:
                sprtBackground.spriteName = "2_domain";
                sprtExistRole.spriteName = "xiaoren";
                sprtServerState.spriteName = "2_recom";
                break;
            case EServerStatus.ESS_FULL:
                sprtBackground.spriteName = "2_domain";
                sprtExistRole.spriteName = "xiaoren";
                sprtServerState.spriteName = "huobao";
                break;
            case EServerStatus.ESS_MAINTAIN:
                sprtBackground.spriteName = "2_ProgressBG";
                sprtExistRole.spriteName = "xiaorenquse";
                sprtServerState.spriteName = "weihu";
                break;
            default:
                break;
        }

        // Resizes the status sprite to fit whichever image was chosen above.
        sprtServerState.MakePixelPerfect();
        lblServerName.text = serverName;
        // 存在有角色 点亮图片
        sprtExistRole.enabled = isExistRole;
        itemState = state;
    }

    void Update()
    {

    }
}
