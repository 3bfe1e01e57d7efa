/*
 * Spins a main-window menu button one full turn around Z over one second with iTween: one
 * direction to show it and the opposite direction to hide it.
 */
using UnityEngine;
using System.Collections;

public class UIMainMenuBtnComponent2 : MonoBehaviour {

        public virtual void init()
        {
        }

        //主窗口菜单2的show动画
		public void StartOpenAnimation()
        {
			StartCoroutine(ShowAnimator());
		}

		public void StartHideAnimation()
        {
			StartCoroutine(HideAnimator());
		}

        


        IEnumerator ShowAnimator()
        {
            iTween.RotateAdd(gameObject, new Vector3(0, 0, 360), 1.0f);
            yield return null;
        }
 
        IEnumerator HideAnimator()
        {
            iTween.RotateAdd(gameObject, new Vector3(0, 0, -360), 1.0f);
            yield return null;
        }

        protected virtual void onCompleteEffect()
        {
        }
}
