// Stand-in for NGUI's UIPlaySound: names the sound a control plays on an event (audio plays nothing here).
using UnityEngine;

public class UIPlaySound : MonoBehaviour
{
	public AudioClip audioClip;
}
