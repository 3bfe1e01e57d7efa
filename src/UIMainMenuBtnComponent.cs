/*
 * Plays a staggered iTween scale-in or scale-out for a main-window menu button, delaying each
 * button's start by its index.
 */
using UnityEngine;
using System.Collections;

public class UIMainMenuBtnComponent : MonoBehaviour {
        /// <summary>
        /// Shared tween duration in seconds for every menu button.
        /// </summary>
        public static float EffectTime =0.2f ;

        public virtual void init()
        {
        }

        //主窗口菜单缩小动画show
		public void StartOpenAnimation(int idx)
        {
            _idx = idx;
            // Index times 0.1 s, so button 0 starts at once and button 3 waits 0.3 s.
            _delayTime = 0.1f * _idx;
            // Scale is set to zero before activation so the button doesn't appear at full size
            // during the delay.
            gameObject.transform.localScale = new Vector3(0, 0, 0);
            gameObject.SetActive(true);	
			StartCoroutine(ShowAnimator());
		}

		public void StartHideAnimation(int idx)
        {
            _idx = idx;
            _delayTime = 0.1f * _idx;
            // Hide starts from full scale, and nothing here deactivates the object after it
            // shrinks to zero.
            gameObject.transform.localScale = new Vector3(1, 1, 1);
            StartCoroutine(HideAnimator());
		}
        
        private int _idx;
        private float _delayTime;


        IEnumerator ShowAnimator()
        {
            yield return new WaitForSeconds(_delayTime);
            iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(1.0f, 1.0f, 1.0f), "time", EffectTime, "easetype", iTween.EaseType.easeInCirc, "islocal", true, "oncompletetarget", gameObject));
            yield return null;
        }
 
        IEnumerator HideAnimator()
        {
            yield return new WaitForSeconds(_delayTime);
            iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(0.0f, 0f, 0.0f), "time", EffectTime, "easetype", iTween.EaseType.easeInCirc, "islocal", true, "oncompletetarget", gameObject));
            yield return null;
        }
}
