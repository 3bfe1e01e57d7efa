/*
 * Sets a bool to true only when RenderQualityManager reports the MEMORY_LOW level, and to false
 * for any other level, then finishes.
 */
using System;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Aux")]
	[Tooltip("查询机器内存是否偏低")]
	public class IsLowMemoryDevice : FsmStateAction
	{
		public FsmBool bIsLowMemDevice ;

		public override void OnEnter()
		{
			if (RenderQualityManager.Memory == RenderQualityManager.MemeoryLevel.MEMORY_LOW)
			{
				bIsLowMemDevice.Value = true;
			}
			else
			{
				bIsLowMemDevice.Value = false;
			}
			Finish();
		}
	}
}
