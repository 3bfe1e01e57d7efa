/*
 * Keeps a one-to-one binding between a character GameObject and a skill-show controller
 * GameObject. Two static dictionaries hold the binding as mirror images. PlayShow drops any
 * existing binding for the character, obtains a controller instance and makes sure it carries a
 * SkillShowController wired to the PlayMaker FSM named by SkillShowControllerFsmName. It then
 * activates that controller and records the pair. DiscardCharacter and DiscardController tear a
 * binding down from either side: they shut down the controller, deactivate it, remove both
 * dictionary entries and pass the object to DestoryControllerInstance.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

public class SkillShowModuleManager : iMemoryEventInterface
{
    private static Dictionary<GameObject, GameObject> mCharacterBindControllerDict = new Dictionary<GameObject, GameObject>();
    private static Dictionary<GameObject, GameObject> mControllerBindCharacterDict = new Dictionary<GameObject, GameObject>();

    public static readonly string SkillShowControllerFsmName = "ShowController";
    public static readonly ResType SkillShowControllerResType = ResType.T_Inner_SkillShowController;
    public static readonly ResType SkillEffectObjectType = ResType.T_SkillEffect;

    private static SkillShowModuleManager _mInstance = null;

    public void PlayShow(GameObject _bindChatacter, string _showControllerName)
    {
        if (_bindChatacter == null) return;
        if (string.IsNullOrEmpty(_showControllerName)) return;

        if (mCharacterBindControllerDict.ContainsKey(_bindChatacter))
        {
            // Clearing the old binding first keeps the character side free, so BindShowController
            // at the end can record the new pair.
            DiscardCharacter(_bindChatacter);
        }
        var _controllerInstance = GetControllerInstance(_showControllerName);
        if (_controllerInstance == null)
        {
            return;
        }

        var _sc = _controllerInstance.GetComponent<SkillShowController>();
        if (_sc == null) _sc = _controllerInstance.AddComponent<SkillShowController>();
        if (_sc.Controller == null)
        {
            var _fsms = _controllerInstance.GetComponents<PlayMakerFSM>();
            // If several FSMs share the name, the last match wins. If none matches, PlayShow
            // returns without binding.
            foreach (var _fsm in _fsms)
            {
                if (SkillShowControllerFsmName == _fsm.FsmName)
                {
                    _sc.Controller = _fsm;
                }
            }
            if (_sc.Controller == null)
            {
                return;
            }
        }
        _sc.BindCharacter = _bindChatacter;
        // Enabling runs from the GameObject to the component to the FSM, and only then is the pair
        // recorded.
        if (!_controllerInstance.activeSelf) _controllerInstance.SetActive(true);
        if (!_sc.enabled) _sc.enabled = true;
        if (!_sc.Controller.enabled) _sc.Controller.enabled = true;
        BindShowController(_bindChatacter, _controllerInstance);
    }

    public void DiscardCharacter(GameObject _character)
    {
        if (_character == null) return;

        if (mCharacterBindControllerDict.ContainsKey(_character))
        {
            var _conotrllerInstance = mCharacterBindControllerDict[_character];
            // A null stored controller still has its character key removed below. The reverse
            // entry is removed only when the controller is present.
            if (_conotrllerInstance != null)
            {
                var _sc = _conotrllerInstance.GetComponent<SkillShowController>();
                if (_sc != null)
                {
                    _sc.ShutDown();
                }
                if (_conotrllerInstance.activeSelf) _conotrllerInstance.SetActive(false);
                if (mControllerBindCharacterDict.ContainsKey(_conotrllerInstance)) mControllerBindCharacterDict.Remove(_conotrllerInstance);
                DestoryControllerInstance(_conotrllerInstance);
            }
            mCharacterBindControllerDict.Remove(_character);
        }
    }

    public void DiscardController(GameObject _controller)
    {
        if (_controller == null) return;

        var _sc = _controller.GetComponent<SkillShowController>();
        if (_sc != null)
        {
            _sc.ShutDown();
        }

        if (_controller.activeSelf) _controller.SetActive(false);

        // Works for unbound controllers too: they are shut down and deactivated even without a
        // dictionary entry.
        if (mControllerBindCharacterDict.ContainsKey(_controller))
        {
            var _character = mControllerBindCharacterDict[_controller];
            mControllerBindCharacterDict.Remove(_controller);
            if (mCharacterBindControllerDict.ContainsKey(_character))
            {
                mCharacterBindControllerDict.Remove(_character);
            }
        }

        DestoryControllerInstance(_controller);
    }

    private static GameObject GetControllerInstance(string _controllerName)
    {
        if (string.IsNullOrEmpty(_controllerName)) return null;

        return null;
    }

    private static void DestoryControllerInstance(GameObject _controller)
    {
        if (_controller == null) return;
    }

    private static void BindShowController(GameObject _bindChatacter, GameObject _controller)
    {
        if (_bindChatacter == null || _controller == null) return;

        // Refuses if either side is already bound, which keeps the two maps mirror images and
        // keeps Add from throwing on a duplicate key.
        if (mCharacterBindControllerDict.ContainsKey(_bindChatacter) || mControllerBindCharacterDict.ContainsKey(_controller)) return;

        mCharacterBindControllerDict.Add(_bindChatacter, _controller);
        mControllerBindCharacterDict.Add(_controller, _bindChatacter);
    }

    public static SkillShowModuleManager Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new SkillShowModuleManager();
            }
            return _mInstance;
        }
    }

    #region 接口

    public void Init()
    {

    }

    #endregion
}
