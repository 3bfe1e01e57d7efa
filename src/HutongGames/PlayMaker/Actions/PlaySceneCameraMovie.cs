using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	/// <summary>
	/// Plays a scene camera movie, at once or after waitTime seconds when useUpdate is set.
	/// </summary>
	[ActionCategory("@ARPG_Action_Aux")]
	[Tooltip("")]
	public class PlaySceneCameraMovie : FsmStateAction
	{
		[RequiredField]
		[Tooltip("")]
		public FsmString MovieName ;
		
		public bool useUpdate ;

		public float waitTime ;//等待的时间

		private float timer ;
		
		public override void OnEnter()
		{
			timer = waitTime;
			// With useUpdate set, OnEnter only starts the countdown and the update loop plays and finishes.
			if (!useUpdate)
			{
				cMainCameraManager.Instance.PlaySceneCameraMovie(MovieName.Value);
				Finish();
			}
		}

		public override void OnUpdate() 
		{ 
			if (useUpdate)
			{
				if(timer > 0)
				{
					// The countdown uses a private copy of waitTime.
					timer -= Time.deltaTime;
				}
				else
				{
					cMainCameraManager.Instance.PlaySceneCameraMovie(MovieName.Value);
					Finish();
				}
			}
		}
	}
}
