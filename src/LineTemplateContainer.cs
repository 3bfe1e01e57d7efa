/*
 * Defines a serializable line-style template (material, line type, width, corner joins, colour,
 * texture settings) and a MonoBehaviour that registers a list of such templates with
 * VectrosityModuleManager. The numeric getter properties repair a zero or negative stored value by
 * writing a default back into the field, then clamp the result to 0.1–1000. On Awake the container
 * passes each template in its inspector array to the manager's singleton, which keys them by
 * TemplateName.
 */
using UnityEngine;

[System.Serializable]
public class LineTemplate
{
    /// <summary>
    /// Default name for new templates; the manager keeps only the first template registered under a
    /// given name, so unrenamed templates collide.
    /// </summary>
    public static readonly string ErrorTemplateName = "NoName";

    [Header("Line材质")]
    [SerializeField]
    public Material LineMaterial;

    [HideInInspector]
    public Material GetLineMaterial
    {
        get
        {
            // Each read builds a new Material copied from the assigned one, so callers can change
            // their copy without touching the shared asset.
            if(LineMaterial != null) return new Material(LineMaterial);
            
            return null;
        }
    }

    [Header("Line类型,(LineType.Continuous : 连续 | LineType.Discrete : 断续")]
    [SerializeField]
    public LineType Type;

    [Header("模板名称[保持唯一]")]
    [SerializeField]
    public string TemplateName = ErrorTemplateName;

    [Header("宽度(默认2.5)")]
    [SerializeField]
    public float Width = 2.5f;
    [HideInInspector]
    public float GetWidth
    {
        get
        {
            // A value of zero or below is replaced in the field itself. The clamp is not written
            // back: Width -3 becomes 2.5, while Width 0.05 returns 0.1 and stays 0.05.
            if(Width <= 0f) Width = 2.5f;
            return Mathf.Clamp(Width, 0.1f, 1000.0f);
        }
    }

    [Header("连接点转角填充类型")]
    [SerializeField]
    public Joins JoinMode = Joins.Weld ;
    [Header("连接点转角Weld填充最大值限制(默认40)")]
    [SerializeField]
    public float MaxWeldDistance = 40.0f;
    [HideInInspector]
    public float GetMaxWeldDistance
    {
        get
        {
            if(MaxWeldDistance <= 0f) MaxWeldDistance = 40.0f;
            return Mathf.Clamp(MaxWeldDistance, 0.1f, 1000.0f);
        }
    }

    [Header("Line Color")]
    [SerializeField]
    public Color LineColor = Color.white;

    [Header("Texture整段连续模式")]
    [SerializeField]
    public bool ContinuousTexture = true;

    [Header("贴图宽高比调整,(Texture要Repeat模式,不能Clamp模式)(默认1.0)")]
    [SerializeField]
    public float TextureScale = 1.0f;
    [HideInInspector]
    public float GetTextureScale
    {
        get
        {
            if(TextureScale <= 0f) TextureScale = 1.0f;
            return Mathf.Clamp(TextureScale, 0.1f, 1000.0f);
        }
    }

    [Header("起始宽度(默认2.5)")]
    [SerializeField]
    public float StartWidth = 2.5f;
    [HideInInspector]
    public float GetStartWidth
    {
        get
        {
            // Falls back to the current GetWidth rather than a fixed 2.5, so StartWidth 0 with
            // Width 4 stores and returns 4.
            if(StartWidth <= 0f) StartWidth = GetWidth;
            return Mathf.Clamp(StartWidth, 0.1f, 1000.0f);
        }
    }

    [Header("终点宽度(默认2.5)")]
    [SerializeField]
    public float EndWidth = 2.5f;
    [HideInInspector]
    public float GetEndWidth
    {
        get
        {
            if(EndWidth <= 0f) EndWidth = GetWidth;
            return Mathf.Clamp(EndWidth, 0.1f, 1000.0f);
        }
    }

    [Header("宽度平滑过渡")]
    [SerializeField]
    public bool SmoothWidth = true;
}

/// <summary>
/// Line模板容器内置类
/// </summary>
public class LineTemplateContainer : MonoBehaviour
{
    [Header("Line模板定义")]
    [SerializeField]
    public LineTemplate[] TEMPLATE;

    void Awake()
    {
        // A null or empty array registers nothing.
        if(TEMPLATE == null) return;
        if(TEMPLATE.Length == 0) return;

        // Array order decides which template wins when names repeat, because the manager ignores
        // later duplicates.
        foreach(LineTemplate obj in TEMPLATE)
        {
            VectrosityModuleManager.Instance.AddLineTemplate(obj);
        }
    }
}
