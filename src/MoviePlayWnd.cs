/*
 * Plays a full-screen movie on black each time it is enabled; input cancels it.
 */
using UnityEngine;

public class MoviePlayWnd : MonoBehaviour
{
    void OnEnable()
    {
         Handheld.PlayFullScreenMovie("MovieSamples/LoveMovie.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
    }
}
