/*
 * Waits waitTime seconds, then sets the Animator speed on a GameObject and finishes.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Aux")]
	[Tooltip("设置动画速度")]
	public class TransAnimateSpeed : FsmStateAction
	{
		[RequiredField]
		[Tooltip("关卡通关状态")]
		[ActionSection("返回值")]
		public FsmGameObject gameobject;

		public float waitTime ;//等待的时间

		private float waitTimeIn;

		public float speed;


		public override void OnEnter()
		{
			// The countdown runs on a private copy, so the public waitTime stays intact for the
			// next entry.
			waitTimeIn = waitTime;
		}


		
		private void setspeed(){
	
			GameObject tempgm = gameobject.Value;
			Animator tempanimate = tempgm.GetComponent<Animator>();

			tempanimate.speed = speed;

		}
		public override void OnUpdate() 
		{
			base.OnUpdate();
			
			// With waitTime 0 or less the speed is set on the first update. A wait of 0.5 s at 60
			// fps takes about 30 frames.
			if(waitTimeIn > 0)
			{
				waitTimeIn -= Time.deltaTime;
			}
			else
			{
				setspeed();
				
				waitTimeIn = 0;
				Finish();
			}
		}
	}
}
