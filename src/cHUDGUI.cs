/*
 * Holds the state for a movie mask drawn from a 1x1 black texture shared by all instances, plus
 * fields and prompt strings for a panel that selects a caster and a target by right-click and
 * releases a skill or buff by template ID. The shown code only toggles the mask flags and creates
 * or frees the shared texture.
 */
using UnityEngine;

public class cHUDGUI : MonoBehaviour
{
    #region Public Var
    public LineEffectInstanceController _lineEffect = null;
    public static bool mShowSkipMovie = false;
    #endregion

    #region Private Var
    /// <summary>
    /// Text-field contents for the skill or buff test panel, stored as strings.
    /// </summary>
    private string mStrSkillID = string.Empty;
    private string mStrBuffID = string.Empty;
    private string mStrCharacterID = "NPC ID";
    string mStrCharacterTemplateID = "1";
    string mStrFriendTemplateID = "8";

    static readonly string _StartMessage = "右键单击选择释放者和目标，填写SKILL或者BUFF模板号，单击按钮释放！";
    static readonly string _selectMasterCharacterMessage = "右键单击选择释放者！";
    static readonly string _selectSlaveCharacterMessage = "右键单击选择目标！";
    static readonly string _ReleaseSkillOrBuffMessage = "填写SKILL或者BUFF模板ID，然后单击按钮释放技能或者BUFF";
    static readonly string _MasterCharacterIsNULLMessage = "释放者角色ID无效，请重新选择！";
    static readonly string _SlaveCharacterIsNULLMessage = "目标角色ID无效，请重新选择！";
    static readonly string _SkillIDIsErrorMessage = "目标角色ID无效，请重新选择！";
    static readonly string _BuffIDIsErrorMessage = "目标角色ID无效，请重新选择！";
    static readonly string _CharacterIDIsSameMessage = "释放者和目标角色ID相同，请重新选择！";

	static readonly string _MasterSelectMessage = "右键选择释放者！";
	static readonly string _SlaveSelectMessage = "右键选择目标！";

    static ulong mCharacterIDPool = 4295067295;

    /// <summary>
    /// Widths shared by the panel's buttons and text fields.
    /// </summary>
    public static readonly int btnWidth = 70;
    public static readonly int txtWidth = 100;

    /// <summary>
    /// Movie Mask
    /// </summary>
    static Texture2D mMovieWindMask;
    /// <summary>
    /// The mask is driven by these flags: ShowMovieMask sets both and restarts mAlpha at 0, while
    /// HideMovieMask clears both but leaves mAlpha as it was.
    /// </summary>
    bool mShowMovieMask = false;
    bool mMovieMaskAnimationFlag = false;
    float mAlpha = 0f;
    //show movie mask scale
    static readonly float mMaskScreenScaleFactor = 2f;

    /// <summary>
    /// Damage color effect
    /// </summary>
    float yVelocity = 0f;
    public static readonly float mHitedColorEffectSmoothTime = 3f;
    public static readonly float mHitedColorEffectMaxMoveSpeed = 50f;
    #endregion

    #region Public Methods
    public void ShowMovieMask()
    { mShowMovieMask = true; mMovieMaskAnimationFlag = true; mAlpha = 0f; }
    public void HideMovieMask()
    { mShowMovieMask = false; mMovieMaskAnimationFlag = false; }
    #endregion

    #region Private Methods
    // Use this for initialization
    void Start()
    {
        // The texture is static, so it is built once for all instances. Apply uploads the single
        // black pixel set just before.
        if (null == mMovieWindMask)
        {
            mMovieWindMask = new Texture2D(1, 1);
            mMovieWindMask.SetPixel(0, 0, Color.black);
            mMovieWindMask.Apply();
        }
    }

    /// <summary>
    /// Frees the shared texture and clears the static, so a later Start builds a new one. Other
    /// instances share the same texture.
    /// </summary>
    void Destory()
    {
        if (null != mMovieWindMask)
        {
            Destroy(mMovieWindMask);
            mMovieWindMask = null;
        }
    }
    #endregion
}
