/*
 * Creates and drives the in-world marker effects for player input: move and attack target flags, a
 * drag line with glowing ends, three drag icons, a click flag, a fire marker and an activation
 * effect, all held in static fields. Init, reached through Instance, must run first. It builds a
 * persistent helper object carrying a UseInputGUI component, loads each marker prefab from
 * Resources, parents it under the helper, keeps it across scene loads and leaves it inactive. The
 * static show and hide methods then move, reparent and toggle those objects. The attack flag is
 * positioned by a coroutine on UseInputGUI.
 */
using UnityEngine;
using System;

public class UseInputFlagManager  
{

    /// <summary>
    /// Helper object created by Init. Markers sit under it while they are not attached to a
    /// character.
    /// </summary>
    private static UnityEngine.GameObject mUseInputFlagHelper;
    /// <summary>
    /// Coroutine host for target tracking. The flag methods that call it need Init to have run.
    /// </summary>
    private static UseInputGUI mUseInputGUI;

    public static UnityEngine.GameObject mMoveTargetFlag;
    public static UnityEngine.GameObject mAttackTargetFlag;
    public static UnityEngine.Texture2D mDisableInputTex;

    public static UnityEngine.GameObject m_ObjDrogLine;
    public static UnityEngine.GameObject m_ObjDrogFlag;
    public static UnityEngine.GameObject m_ObjIconFire;
    public static UnityEngine.GameObject m_ObjIconIdle;
    public static UnityEngine.GameObject m_ObjIconPolice;
    public static UnityEngine.GameObject m_ObjJiHuo;

    public static UnityEngine.GameObject m_ObjFireFlag;

    private static readonly string mDisableInputTexName = "TargetNoTrue";
    private static readonly string mMoveTargetFlagName = "Effect_TargetTrue";
    private static readonly string mAttackTargetFlagName = "Effect_TargetSelect";

    private static readonly string m_strDrogLineFlageName = "Effect_Line";
    private static readonly string m_strDrogFlageName = "Effect_dianji_touding";
    private static readonly string m_strFireFlageName = "Effect_dianji_touding_red";

    private static readonly string m_strFireFristName = "Effect_youxianjihuo";
    private static readonly string m_strFireCureName = "Effect_youxianzhiliao";

    private static readonly string m_strIconFireName = "Effect_tuozhuai1";
    private static readonly string m_strIconIdleName = "Effect_tuozhuai2";
    private static readonly string m_strIconPoliceName = "Effect_tuozhuai3";

    private static readonly string m_strJiHuoName = "Effect_Attackjihuo";

    /// <summary>
    /// Written by the tracking coroutine in UseInputGUI with the controlled character's locked
    /// attack target.
    /// </summary>
    public static ulong mLockedTargetID = 0;

    public static void SetMoveTargetFlagPosition(UnityEngine.Vector3 position)
    {
        // Samples the ground height at the XZ point, so the flag sits on the terrain whatever Y
        // the caller passed.
        Vector2 Getpos;
        Getpos.x = position.x;
        Getpos.y = position.z;
        position.y = NavigationCommon.GetGroundHeight(Getpos);
        mMoveTargetFlag.transform.position = position;
    }

    public static void ShowJiHuo(Transform Trans)
    {
        // The effect is a single shared object, so if it is still showing under another parent it
        // is hidden before being moved to Trans.
        if (null != m_ObjJiHuo && m_ObjJiHuo.activeSelf && m_ObjJiHuo.transform.parent != Trans)
        {
            m_ObjJiHuo.SetActive(false);
        }

        Transform trans = null;
        trans = Trans.Find("m_strJiHuoName");
        if (null != trans)
        {
            m_ObjJiHuo = trans.gameObject;
        }

        if (null != m_ObjJiHuo)
        {
            // Reparenting makes the effect follow Trans, half a unit above its origin.
            m_ObjJiHuo.transform.parent = Trans;
            m_ObjJiHuo.transform.localPosition = new Vector3(0, 0.5f, 0);
            // Sound and render-queue setup happen only when the effect turns on, not on repeated
            // calls while it is already visible.
            if (!m_ObjJiHuo.activeSelf)
            {
                SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[40], 150, 1f);
                m_ObjJiHuo.SetActive(true);
                ParticleSystem[] particlesyss = m_ObjJiHuo.GetComponentsInChildren<ParticleSystem>(true);
                for (int i = 0; i < particlesyss.Length; i++)
                {
                    // Each particle child gets a UIRenderQueue, added when missing, set to queue
                    // 3000 so it draws in the transparent range.
                    UIRenderQueue uiRenderQS = null;
                    if (particlesyss[i].transform.GetComponent<UIRenderQueue>() != null)
                    {
                        uiRenderQS = particlesyss[i].transform.GetComponent<UIRenderQueue>();
                    }
                    else
                    {
                        uiRenderQS = particlesyss[i].gameObject.AddComponent<UIRenderQueue>();
                    }
                    uiRenderQS.renderQueue = 3000;
                }
            }
        }
        else
        {
            // When no instance exists yet, one is created and the method calls itself once. The
            // second pass finds it non-null and attaches it.
            m_ObjJiHuo = GameObject.Instantiate(UnityEngine.Resources.Load<GameObject>(m_strJiHuoName)) as GameObject;
            m_ObjJiHuo.name = m_strJiHuoName;
            ShowJiHuo(Trans);
        }
    }

    public static void HideJiHuo()
    {
        if (null != m_ObjJiHuo && m_ObjJiHuo.activeSelf)
        {
            m_ObjJiHuo.SetActive(false);
        }
    }

    public static void SetDrogMoveColor(Color StartColor, Color EndColor)
    {
        LineRenderer renderLine = null;
        // Only the first child that carries a LineRenderer is tinted.
        foreach (Transform child in m_ObjDrogLine.transform)
        {
            renderLine = child.GetComponent<LineRenderer>();
            if (null != renderLine)
            {
                break;
            }
        }

        if (null != renderLine)
        {
            renderLine.material.SetColor("_TintColor", StartColor);
        }

        // The glow ends are looked up by path below the line object, and any that are missing are
        // skipped.
        Transform STartGlow = m_ObjDrogLine.transform.FindChild("Line/GlowStart");
        Transform Endrow = m_ObjDrogLine.transform.FindChild("Line/GlowEnd");

        if (null != STartGlow)
        {
            STartGlow.GetComponent<ParticleSystem>().startColor = StartColor;
        }

        if (null != Endrow)
        {
            Endrow.GetComponent<ParticleSystem>().startColor = StartColor;
        }

        // The icon shown is chosen from the red channel of StartColor.
        ShowColorIcon(StartColor);
    }


    /// <summary>
    /// Only icons that are already active are moved, so ShowColorIcon must first pick the visible
    /// one.
    /// </summary>
    public static void SetColorIconPos(Vector3 v3StartPos)
    {
        if (null != m_ObjIconPolice)
        {
            if (m_ObjIconPolice.activeInHierarchy)
            {
                m_ObjIconPolice.transform.position = v3StartPos;
            }
        }
        if (null != m_ObjIconIdle)
        {
            if (m_ObjIconIdle.activeInHierarchy)
            {
                m_ObjIconIdle.transform.position = v3StartPos;
            }
        }
        if (null != m_ObjIconFire)
        {
            if (m_ObjIconFire.activeInHierarchy)
            {
                m_ObjIconFire.transform.position = v3StartPos;
            }
        }
    }

    /// <summary>
    /// Hides all three drag icons. HideDrogMove calls this together with hiding the line.
    /// </summary>
    public static void CloseColorIcon()
    {
        if (null != m_ObjIconPolice)
        {
            if (m_ObjIconPolice.activeInHierarchy)
            {
                m_ObjIconPolice.SetActive(false);
            }
        }
        if (null != m_ObjIconIdle)
        {
            if (m_ObjIconIdle.activeInHierarchy)
            {
                m_ObjIconIdle.SetActive(false);
            }
        }
        if (null != m_ObjIconFire)
        {
            if (m_ObjIconFire.activeInHierarchy)
            {
                m_ObjIconFire.SetActive(false);
            }
        }
    }

    public static void ShowColorIcon(Color Color)
    {
        // Icons are picked by exact float equality on the red channel, so the caller's colour must
        // carry exactly 206/255, 26/255 or 109/255 in red. An icon whose value doesn't match is
        // hidden.
        if (null != m_ObjIconPolice)
        {
            if (Color.r == 206f / 255f)
            {
                if (!m_ObjIconPolice.activeInHierarchy)
                {
                    m_ObjIconPolice.SetActive(true);
                }
            }
            else
            {
                if (m_ObjIconPolice.activeInHierarchy)
                {
                    m_ObjIconPolice.SetActive(false);
                }
            }
        }
        if (null != m_ObjIconIdle)
        {
            if (Color.r == 26f / 255f)
            {
                if (!m_ObjIconIdle.activeInHierarchy)
                {
                    
                    m_ObjIconIdle.SetActive(true);
                }
            }
            else
            {
                if (m_ObjIconIdle.activeInHierarchy)
                {
                    m_ObjIconIdle.SetActive(false);
                }
            }
        }
        if (null != m_ObjIconFire)
        {
            if (Color.r == 109f / 255f)
            {
                if (!m_ObjIconFire.activeInHierarchy)
                {
                }
            }
            else
            {
                if (m_ObjIconFire.activeInHierarchy)
                {
                    m_ObjIconFire.SetActive(false);
                }
            }
        }
    }

    public static void ShowDrogMove(Vector3 v3StartPos, Vector3 v3EndPos)
    {
        LineRenderer renderLine = null;
        Transform STartGlow = m_ObjDrogLine.transform.FindChild("Line/GlowStart");
        Transform Endrow = m_ObjDrogLine.transform.FindChild("Line/GlowEnd");

        if (null != STartGlow)
        {
            STartGlow.position = v3StartPos;
        }

        // Drags longer than 15 units are clamped. The start glow turns toward the end, and the end
        // is placed 15 units along the glow's forward axis: start (0,0,0) with end (0,0,20) gives
        // an end of (0,0,15).
        if (Vector3.Distance(v3StartPos, v3EndPos) > 15)
        {
            STartGlow.LookAt(v3EndPos);
            v3EndPos = STartGlow.position + STartGlow.forward.normalized * 15f;
        }
        

        if (null != Endrow)
        {
            Endrow.position = v3EndPos;
        }
        // The line is drawn and its root activated only when a child with a LineRenderer exists.
        foreach (Transform child in m_ObjDrogLine.transform)
        {
            renderLine = child.GetComponent<LineRenderer>();
            if (null != renderLine)
            {
                break;
            }
        }

        if (null != renderLine)
        {
            renderLine.SetPosition(0, v3StartPos);
            renderLine.SetPosition(1, v3EndPos);
            if (null != m_ObjDrogLine)
            {
                if (!m_ObjDrogLine.activeSelf)
                {
                    m_ObjDrogLine.SetActive(true);
                }
            }
        }

        // The icons float 1.5 units above the clamped end point.
        v3EndPos.y = v3EndPos.y + 1.5f;
        SetColorIconPos(v3EndPos);
    }

    public static void HideDrogMove()
    {
        if (null != m_ObjDrogLine)
        {
            if (m_ObjDrogLine.activeSelf)
            {
                m_ObjDrogLine.SetActive(false);
            }
        }
        CloseColorIcon();
    }

    public static void ShowDrogFlag(Vector3 V3Pos)
    {
        // Does nothing before Init has created the flag.
        if (null == m_ObjDrogFlag)
        {
            return;
        }

        m_ObjDrogFlag.transform.position = V3Pos;
        if (!m_ObjDrogFlag.activeSelf)
        {
            m_ObjDrogFlag.SetActive(true);
        }
    }

    public static void HideDrogFlag()
    {
        if (null != m_ObjDrogFlag)
        {
            if (m_ObjDrogFlag.activeSelf)
            {
                m_ObjDrogFlag.SetActive(false);
            }
        }
    }

    public static void ShowMoveTargetFlag()
    { 
        // Stops the tracking coroutine so it cannot re-show the attack flag while the move flag is
        // up.
        mUseInputGUI.HideAllFlag();
        if (mAttackTargetFlag.activeSelf)
        {
            mAttackTargetFlag.SetActive(false);
        }
        // Deactivating before activating puts the flag through a fresh activation even when it is
        // already visible.
        if (mMoveTargetFlag.activeSelf)
        {
            mMoveTargetFlag.SetActive(false);
        }
        mMoveTargetFlag.SetActive(true);
    }

    public static void HideMoveTargetFlag()
    {
        if (null != mMoveTargetFlag)
        {
            if (mMoveTargetFlag.activeSelf)
            {
                mMoveTargetFlag.SetActive(false);
            }
            
        }
    }

    public static void ShowAttackFlag()
    {
        if (mMoveTargetFlag.activeSelf)
        {
            mMoveTargetFlag.SetActive(false);
        }
        if (mAttackTargetFlag.activeSelf)
        {
            mAttackTargetFlag.SetActive(false);
        }

        // Both flags start hidden here. The coroutine started here shows the attack flag once it
        // finds the locked target.
        mUseInputGUI.StartGetTargetCharacterPosition();
    }

    public static void HideAttackFlag()
    {
        if (null != mAttackTargetFlag)
        {
            if (mAttackTargetFlag.activeSelf)
            {
                mAttackTargetFlag.SetActive(false);
            }
        }

        // Stopping the coroutine keeps it from turning the attack flag back on.
        mUseInputGUI.StopGetTargetCharacterPosition();
    }

    public static void HideAllFlag()
    {
        // Stops any running coroutine on the helper before hiding both target flags.
        mUseInputGUI.HideAllFlag();

        if (null != mMoveTargetFlag)
        {
            if (mMoveTargetFlag.activeSelf)
            {
                mMoveTargetFlag.SetActive(false);
            }
        }
        if (null != mAttackTargetFlag)
        {
            if (mAttackTargetFlag.activeSelf)
            {
                mAttackTargetFlag.SetActive(false);
            }
        }
    }

    public static void ShowFirePos(Transform Trans)
    {
        // An existing fire flag is moved under Trans at its local origin. Otherwise one is created
        // under the helper, hidden, and the method calls itself once to attach it.
        if (null != m_ObjFireFlag)
        {
            m_ObjFireFlag.transform.parent = Trans;
            m_ObjFireFlag.transform.localPosition = Vector3.zero;
            if (!m_ObjFireFlag.activeSelf)
            {
                m_ObjFireFlag.SetActive(true);
            }
        }
        else
        {

            m_ObjFireFlag = GameObject.Instantiate(UnityEngine.Resources.Load<GameObject>(m_strFireFlageName)) as GameObject;
            UnityEngine.Object.DontDestroyOnLoad(m_ObjFireFlag);

            m_ObjFireFlag.transform.parent = mUseInputFlagHelper.transform;
            if (m_ObjFireFlag.activeSelf)
            {
                m_ObjFireFlag.SetActive(false);
            }

            ShowFirePos(Trans);

        }


    }

    public static void ClearEnemyFireLabel()
    {
        // Clears the fire list held by the skill text window.
        AllWndInstance.Instance.SkillTextWndInstance.ClearFireList();
    }

    public static void ShowEnemyFire(iCharacterControllerBaseInterface icharacter, int index)
    {
        GameObject gameObjD = null;
        // Index 1 loads one effect prefab and any other index loads the other. Each call creates a
        // new instance.
        if (index == 1)
        {
            gameObjD = GameObject.Instantiate(UnityEngine.Resources.Load<GameObject>(m_strFireFristName)) as GameObject;
        }
        else
        {
            gameObjD = GameObject.Instantiate(UnityEngine.Resources.Load<GameObject>(m_strFireCureName)) as GameObject;
        }

        // Naming the instance after m_strFireFlageName is what lets HideEnemyFire find it under
        // the damage dummy.
        gameObjD.name = m_strFireFlageName;
        gameObjD.transform.parent = icharacter.GetDummyObject(iCharacterControllerBaseInterface.mDamageDummyObjectName).transform;
        gameObjD.transform.localPosition = Vector3.zero;

        if (!gameObjD.activeSelf)
        {
            gameObjD.SetActive(true);
        }
    }

    public static void HideEnemyFire(iCharacterControllerBaseInterface icharacter)
    {
        if (icharacter == null)
            return;

        // Find returns only the first child with that name, so each call destroys at most one
        // instance.
        Transform trans = icharacter.GetDummyObject(iCharacterControllerBaseInterface.mDamageDummyObjectName).transform.Find(m_strFireFlageName);
        if (trans != null)
        {
            GameObject.Destroy(trans.gameObject);
        }
    }

    public static void HideFirePos()
    {
        if (null != m_ObjFireFlag)
        {
            if (m_ObjFireFlag.activeSelf)
            {
                m_ObjFireFlag.SetActive(false);
            }
        }
    }


    private static UseInputFlagManager _mInstance;

    /// <summary>
    /// Creates on first use the object whose Init sets up all the static markers; everything else
    /// here is static.
    /// </summary>
    public static UseInputFlagManager Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new UseInputFlagManager();
            }

            return _mInstance;
        }

    }

    public void Init()
    {
        // Init Flag Manager GamePObject.
        mUseInputFlagHelper = new UnityEngine.GameObject("UseInputGUI");
        // The helper and every marker are kept across scene loads, so Init is meant to run once;
        // calling it again creates another full set of objects.
        UnityEngine.Object.DontDestroyOnLoad(mUseInputFlagHelper);

        // This component runs the coroutines that the flag methods start and stop.
        mUseInputGUI = mUseInputFlagHelper.AddComponent<UseInputGUI>();

        // The as-cast leaves the texture null if the resource is missing or is not a Texture2D.
        mDisableInputTex = UnityEngine.Resources.Load(mDisableInputTexName) as UnityEngine.Texture2D;

        mMoveTargetFlag = GameObject.Instantiate(UnityEngine.Resources.Load<GameObject>(mMoveTargetFlagName)) as GameObject;
        UnityEngine.Object.DontDestroyOnLoad(mMoveTargetFlag);

        mMoveTargetFlag.transform.parent = mUseInputFlagHelper.transform;

        mAttackTargetFlag = GameObject.Instantiate(UnityEngine.Resources.Load<GameObject>(mAttackTargetFlagName)) as GameObject;
        UnityEngine.Object.DontDestroyOnLoad(mAttackTargetFlag);

        mAttackTargetFlag.transform.parent = mUseInputFlagHelper.transform;

        // Every marker starts hidden, and the show methods activate them as needed.
        if (mMoveTargetFlag.activeSelf)
        {
            mMoveTargetFlag.SetActive(false);
        }
        if (mAttackTargetFlag.activeSelf)
        {
            mAttackTargetFlag.SetActive(false);
        }



        m_ObjDrogLine = GameObject.Instantiate(UnityEngine.Resources.Load<GameObject>(m_strDrogLineFlageName)) as GameObject;
        UnityEngine.Object.DontDestroyOnLoad(m_ObjDrogLine);

        m_ObjDrogLine.transform.parent = mUseInputFlagHelper.transform;
        if (m_ObjDrogLine.activeSelf)
        {
            m_ObjDrogLine.SetActive(false);
        }

        m_ObjDrogFlag = GameObject.Instantiate(UnityEngine.Resources.Load<GameObject>(m_strDrogFlageName)) as GameObject;
        UnityEngine.Object.DontDestroyOnLoad(m_ObjDrogFlag);

        m_ObjDrogFlag.transform.parent = mUseInputFlagHelper.transform;
        if (m_ObjDrogFlag.activeSelf)
        {
            m_ObjDrogFlag.SetActive(false);
        }

        m_ObjFireFlag = GameObject.Instantiate(UnityEngine.Resources.Load<GameObject>(m_strFireFlageName)) as GameObject;
        UnityEngine.Object.DontDestroyOnLoad(m_ObjFireFlag);

        m_ObjFireFlag.transform.parent = mUseInputFlagHelper.transform;
        if (m_ObjFireFlag.activeSelf)
        {
            m_ObjFireFlag.SetActive(false);
        }

        m_ObjJiHuo = GameObject.Instantiate(UnityEngine.Resources.Load<GameObject>(m_strJiHuoName)) as GameObject;
        // The activation effect is renamed to its resource name, as are the three drag icons
        // below.
        m_ObjJiHuo.name = m_strJiHuoName;
        UnityEngine.Object.DontDestroyOnLoad(m_ObjJiHuo);

        m_ObjJiHuo.transform.parent = mUseInputFlagHelper.transform;
        if (m_ObjJiHuo.activeSelf)
        {
            m_ObjJiHuo.SetActive(false);
        }

        m_ObjIconFire = GameObject.Instantiate(UnityEngine.Resources.Load<GameObject>(m_strIconFireName)) as GameObject;
        m_ObjIconFire.name = m_strIconFireName;
        UnityEngine.Object.DontDestroyOnLoad(m_ObjIconFire);

        m_ObjIconFire.transform.parent = mUseInputFlagHelper.transform;
        if (m_ObjIconFire.activeSelf)
        {
            m_ObjIconFire.SetActive(false);
        }

        m_ObjIconIdle = GameObject.Instantiate(UnityEngine.Resources.Load<GameObject>(m_strIconIdleName)) as GameObject;
        m_ObjIconIdle.name = m_strIconIdleName;
        UnityEngine.Object.DontDestroyOnLoad(m_ObjIconIdle);

        m_ObjIconIdle.transform.parent = mUseInputFlagHelper.transform;
        if (m_ObjIconIdle.activeSelf)
        {
            m_ObjIconIdle.SetActive(false);
        }

        m_ObjIconPolice = GameObject.Instantiate(UnityEngine.Resources.Load<GameObject>(m_strIconPoliceName)) as GameObject;
        m_ObjIconPolice.name = m_strIconPoliceName;
        UnityEngine.Object.DontDestroyOnLoad(m_ObjIconPolice);

        m_ObjIconPolice.transform.parent = mUseInputFlagHelper.transform;
        if (m_ObjIconPolice.activeSelf)
        {
            m_ObjIconPolice.SetActive(false);
        }
    }

}
