/*
 * Wraps one AudioSource that its SoundManager hands out and takes back through Discard. Callers
 * either play a manual, usually looping sound, or a one-shot. A one-shot plays after waitTime and
 * then returns itself to mManager, either when the source stops or after a given length.
 * SceneSoundVolume lets scene sounds drive volume, scaled by SoundManager.MainVolume.
 * RegisterEvent and TriggerEvent hold a single finished callback, which fires at most once per
 * registration.
 */
using UnityEngine;
using System.Collections;

public class SoundController : MonoBehaviour
{
    private SoundManager.SoundFinishedEvent mEvent;

    public float waitTime;

    public SoundManager mManager;

    public AudioSource mAudio;

    private string mSoundName = string.Empty;

    private float AutoPlayDelayTimeLenght = 1.0f;

    public void RegisterEvent(SoundManager.SoundFinishedEvent _eventHandle, string _soundName)
    {
        // Clearing first means invalid arguments leave no handler behind.
        mEvent = null;
        if (_eventHandle == null || string.IsNullOrEmpty(_soundName)) return;
        mEvent = _eventHandle;
        mSoundName = _soundName;
    }

    public void TriggerEvent()
    {
        if (mEvent == null) return;
        mEvent(mSoundName, this);
        // Cleared after the call, so each registration fires at most once.
        mEvent = null;
    }
    
    public float SceneSoundVolume
    {
        get
        {
            return mAudio.volume;
        }
        set
        {
            // Example: value 0.5 with MainVolume 0.8 gives 0.4 and keeps playing. Value 0.02 with
            // MainVolume 0.4 gives 0.008, which is below 0.01, so playback stops.
            mAudio.volume = Mathf.Clamp(value * SoundManager.MainVolume, 0.0f, 1.0f);
            if (mAudio.volume < 0.01f)
            {
                if (mAudio.isPlaying)
                {
                    mAudio.Stop();
                }
            }
            else
            {
                // Only looping sources restart automatically when volume comes back up.
                if (!mAudio.isPlaying && mAudio.loop)
                {
                    mAudio.Play();
                }
            }
        }
    }

    private static readonly uint mAudioCheckRate = 10u;
    
    #region Manual

    public void PlaySoundManual(AudioClip _clip, int _priority, float _volume, bool isLoop = true)
    {
        // A null clip sends this controller straight back to the manager without playing anything.
        if (_clip == null)
        {
            mManager.Discard(this);
            return;
        }
        if (!this.gameObject.activeSelf)
        {
            this.gameObject.SetActive(true);
        }

        mAudio.priority = _priority;
        mAudio.clip = _clip;
        mAudio.volume = Mathf.Clamp(_volume, 0.0f, 1.0f);
        mAudio.loop = isLoop;
        mAudio.Play();
    }

    public void PlayShotSound(AudioClip _clip, int _priority, float _volume, float _waitTime = 0.0f)
    {
        if (_clip == null)
        {
            mManager.Discard(this);
            return;
        }
        if (!this.gameObject.activeSelf)
        {
            this.gameObject.SetActive(true);
        }

        mAudio.priority = _priority;
        mAudio.clip = _clip;
        mAudio.volume = Mathf.Clamp(_volume, 0.0f, 1.0f);
        mAudio.loop = false;
        StartCoroutine(WaitForPlayEffect2());
    }

    private IEnumerator WaitForPlayEffect2()
    {
        // The delay comes from the public waitTime field, which is reset to 0 after playing.
        yield return new WaitForSeconds(waitTime);
        mAudio.Play();
        waitTime = 0;
        StartCoroutine(AutoCheckAudioFinished());
    }

    public void PlayShotSound(AudioClip _clip, int _priority, float _volume, float _lenght, float _waitTime = 0.0f)
    {
        if (_clip == null)
        {
            mManager.Discard(this);
            return;
        }
        if (!this.gameObject.activeSelf)
        {
            this.gameObject.SetActive(true);
        }

        mAudio.priority = _priority;
        mAudio.clip = _clip;
        mAudio.volume = Mathf.Clamp(_volume, 0.0f, 1.0f);
        mAudio.loop = false;
        AutoPlayDelayTimeLenght = _lenght; 
        StartCoroutine(WaitforPlaySound());
    }

    private IEnumerator WaitforPlaySound()
    {
        yield return new WaitForSeconds(waitTime);
        mAudio.Play();
        StartCoroutine(AutoTimeDelayAudioFinished());
    }

    public void Shutdown()
    {
        mManager.Discard(this);
    }

    private IEnumerator AutoCheckAudioFinished()
    {
        for (; ; )
        {
            // Polls once per frame until the source stops, then discards once and ends.
            yield return mAudioCheckRate;
            if (!mAudio.isPlaying)
            {
                mManager.Discard(this);
                break;
            }
        }
    }

    private IEnumerator AutoTimeDelayAudioFinished()
    {
        for (; ; )
        {
            // Calls Discard once every AutoPlayDelayTimeLenght seconds for as long as the
            // coroutine runs. Deactivating the GameObject stops it.
            yield return new WaitForSeconds(AutoPlayDelayTimeLenght);
            mManager.Discard(this);
        }
    }

    #endregion
}
