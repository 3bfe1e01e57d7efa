/*
 * Holds the background, selected marker and owner objects for one page. The marker starts hidden,
 * and SetSelect always shows exactly one of the marker and the background.
 */
using System;
using UnityEngine;

public class SlidePageState : UnityEngine.Object
{
    public GameObject Background;
    public GameObject Select;
    public GameObject Owner;

    public SlidePageState(GameObject _bg, GameObject _select, GameObject _owner)
    {
        Background = _bg;
        Select = _select;
        Owner = _owner;

        Select.SetActive(false);
    }

    public void SetSelect(bool value)
    {
        Select.SetActive(value);
        Background.SetActive(!value);
    }
}
