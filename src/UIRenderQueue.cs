/*
 * Sets the render queue of this object's renderer material each frame, either to a fixed value or
 * as an offset from an NGUI panel's starting queue. Start runs the same logic at once, and the
 * component disables itself when there is no material or runOnlyOnce is set.
 */
using UnityEngine;

/// <summary>
///   <para>设置突破NGUI限制</para>
/// </summary>
public class UIRenderQueue : MonoBehaviour
{
    /// <summary>
    /// Named render queues; each name carries its queue number.
    /// </summary>
    public static class UIRenderQ
    {
        public const int Q3018 = 3018;
    }

    /// <summary>
    /// run only once
    /// </summary>
    public bool runOnlyOnce = false;

	public UIPanel RenderRoot = null;

	[Header("实际的RenderQueue")]
	public int MyRenderQueue = 0;

	public int renderQueue = 3000;

	[Header("挂载到面板RenderQueue的尾部")]
	public bool UseReservedRenderQueue = true;
	
	private void Start()
	{
		LateUpdate ();
	}

	private Material renderMaterial
	{
		get
		{
			return (bool)this.renderer ? this.renderer.material : null;
		}
	}
	
	private void LateUpdate()
	{
		Material mat = renderMaterial;
		if (mat)
		{
			if (RenderRoot != null)
			{
				if (UseReservedRenderQueue)
				{
					// Example: startingRenderQueue 3000, 4 draw calls and renderQueue 1 give 3005,
					// which places the material after the panel's draw calls; without the reserved
					// option the result is 3001.
					mat.renderQueue = RenderRoot.startingRenderQueue + RenderRoot.drawCalls.Count + renderQueue;
				}
				else
				{
					mat.renderQueue = RenderRoot.startingRenderQueue + renderQueue;
				}
			}
			else
			{
				mat.renderQueue = renderQueue;
			}
		}
		if (mat == null || runOnlyOnce)
		{
			enabled = false;
		}
	}
}
