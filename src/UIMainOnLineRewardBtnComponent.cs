/*
 * Drives the main window's online-reward button, which counts down to the next free reward and
 * lights a tip once the reward can be claimed. init binds the labels, the tip and the parent and
 * must run first. AddEventListener wires the click and subscribes to NowOnlineID changes, and each
 * change calls Show. Show toggles visibility, asks the parent to reposition and restarts the
 * countdown. A click while the tip is lit sends the claim request; otherwise the online-reward
 * window opens.
 */
using UnityEngine;
using System.Collections;

public class UIMainOnLineRewardBtnComponent : MonoBehaviour {
        /// <summary>
        /// Subscription handle for NowOnlineID changes, attached in addPropertyListener and ended
        /// in removePropertyListener.
        /// </summary>
        ViAsynCallback<ViReceiveDataNode, object> _NowOnlineIDUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
        private UILabel Label;

        private UILabel Label1;
        private GameObject TipPoint;

        private UIMainComponent parentComponent;

        public void init(UIMainComponent parentComponent)
        {
            this.parentComponent = parentComponent;

            Label = transform.Find("Label").GetComponent<UILabel>();
            Label1 = transform.Find("Label1").GetComponent<UILabel>();
            TipPoint = transform.Find("Tip").gameObject;
        }

        public void AddEventListener()
        {
            UIEventListener.Get(gameObject).onClick = OnOnlineRewardBtnIIClick;

            addPropertyListener();
        }

        public void RemoveEventListener()
        {
            removePropertyListener();
        }

        public void Show()
        {
            bool show = false;
            // The button shows while NowOnlineID is at most the table's row count: with 5 rows,
            // IDs 0 to 5 show it and 6 hides it.
            if (Player.LocalPlayer.Property.NowOnlineID.Value > (ulong)ViSealedDB<OnlineRewardStruct>.Datas.Count)
            {
                show = false;
            }
            else
            {
                show = true;
            }
            // Reposition runs only when visibility actually changes.
            if (show != gameObject.activeInHierarchy)
            {
                gameObject.SetActive(show);
                parentComponent.Reposition();
            }
            if (gameObject.activeInHierarchy)
            {
                // Stopping the named coroutine first restarts a countdown started by name for the
                // new ID, rather than adding a second one.
                StopCoroutine("RewardCdCoroutine");
                StartCoroutine("RewardCdCoroutine");
            }
        }

        //刷新 在线ID
        private void addPropertyListener()
        {
            // The handle is cleared before it is attached again, so repeated calls reuse one
            // handle.
            removePropertyListener();

            Player.LocalPlayer.Property.NowOnlineID.CallbackList.Attach(_NowOnlineIDUpdateCallBack, _OnNowOnlineIDUpdateCallBack);
        }

        private void removePropertyListener()
        {
            _NowOnlineIDUpdateCallBack.End();
        }

        private void _OnNowOnlineIDUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldValue)
        {
            Show();
        }

        private void OnOnlineRewardBtnIIClick(GameObject go)
        {
            // The tip dot doubles as the claimable flag, which RewardCdCoroutine sets.
            if (TipPoint.activeInHierarchy)  //可以领取
            {
                // The waiting-response window opens before the claim request is sent to the
                // server.
                UIWaitingResponseWnd.OpenResponseWnd(1f, false, string.Empty);
                PlayerCellInvoker.PlayerRequestReceiveOnlineReward(Player.LocalPlayer);
            }
            else
            {
                AllWndInstance.Instance.MainWndInstance.TryOpenWnd(WndModuleDefine.WNDMODULE.WND_ONLINE_REWARD);
            }

        }
        private IEnumerator RewardCdCoroutine()
        {
            // The countdown runs only while NowOnlineID is below the row count; when the ID equals
            // the count, the button shows but no countdown runs.
            if (Player.LocalPlayer.Property.NowOnlineID.Value < (ulong)ViSealedDB<OnlineRewardStruct>.Datas.Count)
            {
                // An ID of 0 counts toward the table's second row, the one the reward window shows.
                OnlineRewardStruct onlineRewardStruct = Player.LocalPlayer.Property.NowOnlineID.Value != 0 ? ViSealedDB<OnlineRewardStruct>.Data (Player.LocalPlayer.Property.NowOnlineID.Value) : ViSealedDB<OnlineRewardStruct>.Datas[1];
                while (true)
                {
                    // Rechecked on every tick because the loop keeps running across frames.
                    if (Player.LocalPlayer != null && Player.LocalPlayer.Property != null)
                    {
                        // Elapsed time since the last claim, on the same /100 scale as the server
                        // time; FreeNeedTime * 60 is compared against it.
                        int onLineTime = (int)(ViTimerInstance.ServerTime / 100) - (int)(Player.LocalPlayer.Property.LastOnLineRewardTime.Value / 100);
                        // Once enough time has passed, the second label shows the ready text, the
                        // tip lights and the loop ends; only Show or OnEnable starts it again.
                        if (onLineTime > onlineRewardStruct.FreeNeedTime * 60)
                        {
                            Label1.gameObject.SetActive(true);
                            Label.gameObject.SetActive(false);
                            Label1.text = ViSealedDB<UITextStruct>.Data(446).Name;
                            Label1.color = new Color32(69, 241, 85, 255);
                            TipPoint.SetActive(true);
                            break;
                        }
                        Label.gameObject.SetActive(true);
                        Label1.gameObject.SetActive(false);
                        // FreeNeedTime 10 and onLineTime 125 leave 475, which is split into 7 and
                        // 55 and shown as 07:55.
                        int minute = (onlineRewardStruct.FreeNeedTime * 60 - onLineTime) / 60;
                        int second = (onlineRewardStruct.FreeNeedTime * 60 - onLineTime) % 60;
                        Label.color = new Color32(255, 255, 255, 255);
                        Label.text = ViSealedDB<UITextStruct>.Data(437).Name + "\n" + minute.ToString("d2") + ":" + second.ToString("d2");

                        TipPoint.SetActive(false);
                    }
                    // Refreshes five times a second.
                    yield return new WaitForSeconds(0.2f);
                }

            }
            yield return null;
        }

        void OnEnable()
        {
            // Labels are null until init runs, so enabling the object before init starts no
            // countdown.
            if (Label != null && Label1 != null)
            {
                StartCoroutine(RewardCdCoroutine());
            }
        }

        void OnDisable()
        {
            // Stops the countdown while disabled; OnEnable or Show restarts it.
            StopAllCoroutines();
        }
}
