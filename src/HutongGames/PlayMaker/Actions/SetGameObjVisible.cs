/*
 * Shows or hides an object under the UI root agent, addressed by a path string.
 */
using System;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Aux")]
	[Tooltip("设置显示")]
	public class SetGameObjVisible : FsmStateAction
	{
		[RequiredField]
		[Tooltip("要控制物件的路径")]
		public FsmString GameObjPath ;

		[Tooltip("是否显示")]
		public FsmBool ObjActive ;

		public override void OnEnter()
		{
			string strPath = GameObjPath.Value;
			if (strPath.StartsWith("UI Root/"))
			{
				// The path must start with "UI Root/", and those 8 characters are cut off. For
				// example, "UI Root/A/B" becomes "A/B", searched under mUIRootAgentRef. Other
				// paths do nothing.
				strPath = strPath.Substring(8);
				Transform objTrans = cWndManager.mUIRootAgentRef.transform.Find(strPath);
				if (objTrans != null)
				{
					objTrans.gameObject.SetActive(ObjActive.Value);
				}
			}
			Finish();
		}
	}
}
