/*
 * Turns a mesh into a fading ghost copy. Ghost stores the timings and color, switches every
 * MeshRender material that has a _Color property to one shared ghost shader with a fully
 * transparent color, and enables the component. Update then runs three phases: FadeOut waits out
 * the delay and snaps to the ghost color, Stay holds that color for the keep time, and FadeIn
 * lerps alpha to zero. At the end of FadeIn the component disables itself and hands the GameObject
 * to GameObjectPoolManager. The timers count down in place, so each reuse needs a new Ghost call.
 */
using System.Collections.Generic;
using UnityEngine;
// 角色自身频闪效果
// 角色播放一个典型动作时，角色出现残影效果
public class CharacterGhostEffectController : MonoBehaviour
{
    public static readonly string GhostShaderName = "<<Haymaker>>/UnlitAlphaGhost";
    public static readonly string MainColorPropertyName = "_Color";
    /// <summary>
    /// Filled lazily by GhostProcess_Start with Shader.Find and shared by every instance, so the
    /// lookup runs once unless it came back null.
    /// </summary>
    public static Shader GhostShader = null;
    public static readonly Color GhostColorValueDefault = new Color(0, 0, 1f, 0.2f);
    public static readonly Color GhostColorValueFadeInDefault = new Color(0, 0, 1f, 0f);
    /// <summary>
    /// Fully transparent black, written when the shader is swapped so the mesh shows nothing during
    /// the delay phase.
    /// </summary>
    public static readonly Color GhostColorValueHidden = new Color(0, 0, 0, 0f);

    /// <summary>
    /// Not serialized, so it must be assigned at runtime before Ghost; when it is null,
    /// InitBindMaterials returns early and no material is touched.
    /// </summary>
    [System.NonSerialized]
    [HideInInspector]
    public MeshRenderer MeshRender = null;

    [System.NonSerialized]
    [HideInInspector]
    private List<Material> BindMaterials = null;

    private float mGhostKeepTime = 0.5f;
    /// <summary>
    /// Keep time is clamped to 0.001–10 seconds; 0 becomes 0.001, so Stay still lasts one frame.
    /// </summary>
    public float GhostTime { set { mGhostKeepTime = Mathf.Clamp(value, 0.001f, 10f); } }
    private float mGhostFadeInTime = 0.5f;
    private float mGhostFadeInTimeTotalTime = 0.5f;
    /// <summary>
    /// Sets both the remaining and the total fade time; the 0.001 lower bound keeps the division in
    /// GhostProcess_FadeIn away from zero.
    /// </summary>
    public float FadeInTime { set { mGhostFadeInTime = Mathf.Clamp(value, 0.001f, 10f); mGhostFadeInTimeTotalTime = mGhostFadeInTime; } }
    private float mGhostFadeOutDelayTime = 0.2f;
    public float GhostFadeOutDelayTime { set { mGhostFadeOutDelayTime = Mathf.Clamp(value, 0.0f, 10f); } }

    public enum GhostProcessState
    {
        FadeOut = 0,
        Stay,
        FadeIn,
    };
    [System.NonSerialized]
    [HideInInspector]
    public GhostProcessState State = GhostProcessState.Stay;

    [System.NonSerialized]
    [HideInInspector]
    private Color GhostColorValue = Color.black; 
    [System.NonSerialized]
    [HideInInspector]
    private Color GhostColorValueFadeIn = Color.black;	//这个和GhostColorValue一样，只不过A为0，用于淡入效果

    #region 残影控制参数
    /// <summary>
    /// The fade target is the same color with alpha 0, and enabling the component resumes Update,
    /// which GhostProcess_FadeIn switched off at the end of the previous run.
    /// </summary>
    public void Ghost(Color _ghostColor, float _delayTime, float _keepTime = 0.5f, float _fadeInTime = 0.5f)
    {
        GhostFadeOutDelayTime = _delayTime;
        GhostTime = _keepTime;
        FadeInTime = _fadeInTime;

        GhostColorValue = _ghostColor;
        GhostColorValueFadeIn = _ghostColor;
        GhostColorValueFadeIn.a = 0;

        GhostProcess_Start();
        enabled = true;
    }
    #endregion

    #region 残影效果
    private void GhostProcess_Start()
    {
        if (GhostShader == null)
        {
            GhostShader = Shader.Find(GhostShaderName);
        }

        InitBindMaterials();
        ChangeToGhostShader();              //这里立刻将材质设置为隐藏

        State = GhostProcessState.FadeOut;
    }

    private void GhostProcess_FadeOut()
    {
        // Materials stay transparent until this countdown reaches zero; a delay of 0 switches to
        // the ghost color on the first Update.
        mGhostFadeOutDelayTime -= Time.smoothDeltaTime;
        if (mGhostFadeOutDelayTime <= 0)
        {
            ChangeToGhostColor();          //直接设置为残影颜色（消除淡入）

            State = GhostProcessState.Stay;
        }
    }

    private void GhostProcess_Stay()
    {
        mGhostKeepTime -= Time.smoothDeltaTime;
        if (mGhostKeepTime <= 0)
            State = GhostProcessState.FadeIn;
    }

    private void GhostProcess_FadeIn()
    {
        // Progress runs from 0 to 1 as the remaining time drops: total 0.5 and remaining 0.25 give
        // 0.5, halfway between the ghost color and its alpha-0 copy. The lerp runs before the
        // decrement, so the first frame shows the full ghost color.
        float _per = 1.0f - mGhostFadeInTime / mGhostFadeInTimeTotalTime;
        _per = Mathf.Clamp(_per, 0, 1);
        if (BindMaterials != null && BindMaterials.Count > 0)
        {
            for (int i = 0; i < BindMaterials.Count; ++i)
            {
                BindMaterials[i].color = Color.Lerp(GhostColorValue, GhostColorValueFadeIn, _per);
            }
        }

        mGhostFadeInTime -= Time.smoothDeltaTime;
        if (mGhostFadeInTime <= 0)
        {
            // Stops Update before the object goes back to the pool, so the phases do not run again
            // until the next Ghost call.
            enabled = false;

            GameObjectPoolManager.DestoryGameObject(gameObject);
        }
    }

    private void Update()
    {
        switch (State)
        {
            //进入盖全部的过程中
            case GhostProcessState.FadeOut:
                GhostProcess_FadeOut();
                break;


            case GhostProcessState.Stay:
                GhostProcess_Stay();
                break;


            //淡出的过程
            case GhostProcessState.FadeIn:
                GhostProcess_FadeIn();
                break;


            default:
                break;
        }
    }

    /// <summary>Materials and Material</summary>
    private void InitBindMaterials()
    {
        if (MeshRender == null)
            return;
        // Rebuilt on each start; only materials exposing _Color are kept, because the later phases
        // write Material.color.
        BindMaterials = new List<Material>();
        if (MeshRender.materials != null && MeshRender.materials.Length > 0)
        {
            for (int i = 0; i < MeshRender.materials.Length; ++i)
            {
                if (MeshRender.materials[i].HasProperty(MainColorPropertyName))
                {
                    BindMaterials.Add(MeshRender.materials[i]);
                }
            }
        }
    }

    private void ChangeToGhostShader()
    {
        if (BindMaterials != null && BindMaterials.Count > 0)
        {
            for (int i = 0; i < BindMaterials.Count; ++i)
            {
                BindMaterials[i].shader = GhostShader;
                BindMaterials[i].color = GhostColorValueHidden;
            }
        }
    }

    private void ChangeToGhostColor()
    {
        if (BindMaterials != null && BindMaterials.Count > 0)
        {
            for (int i = 0; i < BindMaterials.Count; ++i)
            {
                BindMaterials[i].color = GhostColorValue;
            }
        }
    }

    private void OnDestroy()
    {
        // The mesh baked for this ghost is not released along with the GameObject either.
        DestroyObject(GetComponent<MeshFilter>().sharedMesh);
        // These materials came from MeshRenderer.materials, which Unity instantiates per renderer,
        // so they are destroyed here along with the mesh.
        if (BindMaterials != null)
        {
            for (int i = 0; i < BindMaterials.Count; ++i)
            {
                DestroyObject(BindMaterials[i]);
            }
            BindMaterials.Clear();
        }
    }
    #endregion
}
