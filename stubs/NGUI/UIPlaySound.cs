// Stand-in for NGUI's UIPlaySound: names the sound a control plays on an event (audio plays nothing here).
using UnityEngine;

public class UIPlaySound : MonoBehaviour
{
	public enum Trigger { OnClick, OnMouseOver, OnMouseOut, OnPress, OnRelease, Custom, OnEnable, OnDisable }

	public AudioClip audioClip;
	public Trigger trigger = Trigger.OnClick;
	public float volume = 1f;
	public float pitch = 1f;
}
