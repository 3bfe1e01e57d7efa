/*
 * Starts and stops background music and plays effect sounds through the SoundManager singleton;
 * each action acts once in OnEnter and then finishes. Every action that takes a sound name
 * finishes without playing when that name is unset, null or empty. The two effect-sound actions
 * also normalise their inputs before calling SoundManager.Instance: a non-positive or unset volume
 * becomes 1, and priority is clamped to 0..199.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[Tooltip("")]
	[ActionCategory("@ARPG_Action_Sound")]
	public class PlayBackgroundMusic : FsmStateAction
	{
		[Tooltip("")]
		[RequiredField]
		public FsmString MusicName;
		
		public override void OnEnter ()
		{
			if (MusicName.IsNone) {
				Finish ();
				return;
			}
			if (MusicName.Value == null) {
				Finish ();
				return;
			}
			
			if (MusicName.Value == string.Empty) {
				Finish ();
				return;
			}
			
			// The volume is fixed at 1f because this action exposes no volume field.
			SoundManager.Instance.PlayBG (MusicName.Value, 1f);
			Finish ();
		}
	}

    [ActionCategory("@ARPG_Action_Sound")]
    [Tooltip("")]
    public class StopBackgroundMusic : FsmStateAction
    {
        public override void OnEnter()
        {
            SoundManager.Instance.StopBG();
            Finish();
        }
    }
	
	[Tooltip("")]
	[ActionCategory("@ARPG_Action_Sound")]
	public class PlayEffectSound : FsmStateAction
	{
		[Tooltip("")]
		[RequiredField]
		public FsmString SoundName;
		
		[Tooltip("0 - 199，越大优先级越高")]
		[RequiredField]
		public FsmInt SoundPriority;
		
		[Tooltip("")]
		[RequiredField]
		public FsmFloat volume;

        /// <summary>
        /// Passed to PlayEffectSound without checks; the initializer gives 0 through FsmFloat's
        /// implicit conversion from float.
        /// </summary>
        [Tooltip("")]
        [RequiredField]
        public FsmFloat waitTime = 0f;

		public override void OnEnter ()
		{
			if (SoundName.IsNone) {
				Finish ();
				return;
			}
			
			if (SoundName.Value == null) {
				Finish ();
				return;
			}
			
			if (SoundName.Value == string.Empty) {
				Finish ();
				return;
			}
			
			float useVolume = 1f;
			// For example, volume 0.4 plays at 0.4, while 0, -1 or an unset variable all play at
			// 1, so a volume of zero cannot silence the sound.
			if (!volume.IsNone && volume.Value > 0) {
				useVolume = volume.Value;
			}
	
			// For example, a priority of 250 becomes 199 and -3 becomes 0.
			int usePriority = Mathf.Clamp (SoundPriority.Value, 0, 199);
			
			SoundManager.Instance.PlayEffectSound (SoundName.Value, usePriority, useVolume, waitTime.Value);
			Finish ();
		}
	}

	[ActionCategory("@ARPG_Action_Sound")]
	[Tooltip("")]
	public class PlayEffectSoundGlobalUnique : FsmStateAction
	{
		[Tooltip("")]
		[RequiredField]
		public FsmString SoundName;

		[Tooltip("0 - 199，越大优先级越高")]
		[RequiredField]
		public FsmInt SoundPriority;

		[Tooltip("")]
		[RequiredField]
		public FsmFloat volume;

		[Tooltip("")]
		[RequiredField]
		public FsmBool ReplaceOld;
		
		public override void OnEnter ()
		{
			if (SoundName.IsNone) {
				Finish ();
				return;
			}
			
			if (SoundName.Value == null) {
				Finish ();
				return;
			}

			if (SoundName.Value == string.Empty) {
				Finish ();
				return;
			}

			float useVolume = 1f;
			if (!volume.IsNone && volume.Value > 0) {
				useVolume = volume.Value;
			}
			
			int usePriority = Mathf.Clamp (SoundPriority.Value, 0, 199);
			
			// ReplaceOld.Value goes straight to the unique-mode call; this action has no wait-time
			// input.
			SoundManager.Instance.PlayEffectSoundUniqueMode(SoundName.Value, 
			                                                usePriority, 
			                                                useVolume, 
			                                                ReplaceOld.Value);
			Finish ();
		}
	}
}
