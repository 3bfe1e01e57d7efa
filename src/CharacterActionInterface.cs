/*
 * Base for character actions; it finds the character controller through the owner's parent object,
 * not the owner itself.
 */
using UnityEngine;
using HutongGames.PlayMaker;

[ActionCategory("@ARPG_Action_Interface")]
[Tooltip("Character类别Action基础接口，本Action不执行任何动作，只作为其他Action的基础interface，执行内部通用动作")]
public class CharacterActionInterface : BindContextActionInterface
{
    private GameObject _mPreObject = null;
    private iCharacterControllerBaseInterface _mPreCharacterMainController = null;

    protected iCharacterControllerBaseInterface GetCharacterFromMainController()
    {
        // The owner must have a parent transform. Otherwise transform.parent is null and reading
        // gameObject throws before ArpgAUX is called.
        return ArpgAUX.GetCharacterFromMainController(this.Owner.transform.parent.gameObject, ref _mPreObject, ref _mPreCharacterMainController);
    }
}
