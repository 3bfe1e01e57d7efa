/*
 * Fans named parameters and events out to six PlayMaker FSM components held by the context,
 * snapshots their variables once per skill template, and writes that snapshot back later. The
 * snapshot lives in a static dictionary keyed by SkillTemplate, so every context built from the
 * same template shares one backup, taken by whichever context calls
 * BackupSkillPrimaryControllerInitData first. Each backup array slot is tied to one FSM in a fixed
 * order: 0 main controller, 1 hit event handler, 2 action controller, 3 skill effect handler, 4
 * skill attribute handler, 5 character position controller. The backup has to run for a template
 * before the restore can do anything, and Reset hides the primary controller object without
 * touching the shared backup.
 */
using UnityEngine;

public partial class SkillControllerContext : iManagedObjectInterface
{
    /// <summary>
    /// Writes one Rect value under the same parameter name into each of the six FSMs, in the fixed
    /// order main, hit, action, effect, attribute, position. FSMs whose component is disabled are
    /// skipped and keep whatever value they held before. The fields are read without a null test,
    /// so all six FSM references must be assigned before this is called.
    /// </summary>
    private void SetSkillFsmParameter(string _FsmParaName, Rect _Paramter)
    {
        if (this.FsmMainController.enabled)
        {
            // PMHelper finds and sets the named parameter; this method only chooses which FSMs
            // receive it.
            PMHelper.SetFsmParamter(this.FsmMainController, _FsmParaName, _Paramter);
        }
        if (this.FsmHitEventHandler.enabled)
        {
            PMHelper.SetFsmParamter(this.FsmHitEventHandler, _FsmParaName, _Paramter);
        }
        if (this.FsmActionController.enabled)
        {
            PMHelper.SetFsmParamter(this.FsmActionController, _FsmParaName, _Paramter);
        }
        if (this.FsmSkillEffectHandler.enabled)
        {
            PMHelper.SetFsmParamter(this.FsmSkillEffectHandler, _FsmParaName, _Paramter);
        }
        if (this.FsmSkillAttributeHandler.enabled)
        {
            PMHelper.SetFsmParamter(this.FsmSkillAttributeHandler, _FsmParaName, _Paramter);
        }
        if (this.FsmCharacterPositionController.enabled)
        {
            PMHelper.SetFsmParamter(this.FsmCharacterPositionController, _FsmParaName, _Paramter);
        }
    }
    /// <summary>
    /// Same fan-out as the Rect overload but for an object reference. With only UnityEngine
    /// imported, Object here is UnityEngine.Object, so assets, components and game objects can be
    /// passed. Disabled FSMs are skipped, and every FSM field must be non-null.
    /// </summary>
    private void SetSkillFsmParameter(string _FsmParaName, Object _Paramter)
    {
        if (this.FsmMainController.enabled)
        {
            PMHelper.SetFsmParamter(this.FsmMainController, _FsmParaName, _Paramter);
        }
        if (this.FsmHitEventHandler.enabled)
        {
            PMHelper.SetFsmParamter(this.FsmHitEventHandler, _FsmParaName, _Paramter);
        }
        if (this.FsmActionController.enabled)
        {
            PMHelper.SetFsmParamter(this.FsmActionController, _FsmParaName, _Paramter);
        }
        if (this.FsmSkillEffectHandler.enabled)
        {
            PMHelper.SetFsmParamter(this.FsmSkillEffectHandler, _FsmParaName, _Paramter);
        }
        if (this.FsmSkillAttributeHandler.enabled)
        {
            PMHelper.SetFsmParamter(this.FsmSkillAttributeHandler, _FsmParaName, _Paramter);
        }
        if (this.FsmCharacterPositionController.enabled)
        {
            PMHelper.SetFsmParamter(this.FsmCharacterPositionController, _FsmParaName, _Paramter);
        }
    }
    /// <summary>
    /// Sends one event name to every enabled FSM, one after another in the same fixed order used
    /// for parameters, so the main controller is always sent the event before the position
    /// controller. A disabled FSM never sees this event, even if it is enabled afterwards. All six
    /// fields must be assigned.
    /// </summary>
    private void SendSkillFsmEvent(string _eventName)
    {
        // Each send is independent: a disabled FSM earlier in the list does not stop later ones
        // from receiving the event.
        if (this.FsmMainController.enabled)
        {
            PMHelper.SendEvent(this.FsmMainController, _eventName);
        }
        if (this.FsmHitEventHandler.enabled)
        {
            PMHelper.SendEvent(this.FsmHitEventHandler, _eventName);
        }
        if (this.FsmActionController.enabled)
        {
            PMHelper.SendEvent(this.FsmActionController, _eventName);
        }
        if (this.FsmSkillEffectHandler.enabled)
        {
            PMHelper.SendEvent(this.FsmSkillEffectHandler, _eventName);
        }
        if (this.FsmSkillAttributeHandler.enabled)
        {
            PMHelper.SendEvent(this.FsmSkillAttributeHandler, _eventName);
        }
        if (this.FsmCharacterPositionController.enabled)
        {
            PMHelper.SendEvent(this.FsmCharacterPositionController, _eventName);
        }
    }
    /// <summary>
    /// Puts the variables stored for this context's SkillTemplate back into the six FSMs, undoing
    /// changes made while the skill ran. It does nothing until BackupSkillPrimaryControllerInitData
    /// has run for that template. An FSM is restored only if it is non-null and enabled now, and
    /// within it only the variable types whose slot holds a stored array.
    /// </summary>
    private void ResetBackupDataToSkillPrimaryController()
    {
        // Checking first keeps the dictionary indexer below from throwing KeyNotFoundException for
        // a template that was never backed up.
        if (!SkillControllerContext.mSkillControllerContextDataBackupDict.ContainsKey(this.SkillTemplate))
        {
            return;
        }
        // The entry is shared: if two contexts use the same template, both restore from the
        // snapshot taken by whichever of them ran the backup first.
        SkillPrimaryControllerDataBackup sPCDB = SkillControllerContext.mSkillControllerContextDataBackupDict[this.SkillTemplate];
        PlayMakerFSM pMF = this.FsmMainController;
        // A missing or disabled FSM is skipped, and its stored slots go unused on this call.
        if (pMF != null && pMF.enabled)
        {
            // The backup fills a slot only when the FSM was non-null, enabled and had at least one
            // variable of that type. Any slot still null here is skipped, and those variables keep
            // their current values.
            if (sPCDB.SkillPrimaryController_BoolVariables[0] != null)
            {
                // Index 0 pairs with FsmMainController. Backup and restore must use the same index
                // for each FSM, or one FSM's stored values would be written into another.
                ParseDataHelper.ResetFsmValue(pMF, sPCDB.SkillPrimaryController_BoolVariables[0]);
            }
            if (sPCDB.SkillPrimaryController_IntVariables[0] != null)
            {
                ParseDataHelper.ResetFsmValue(pMF, sPCDB.SkillPrimaryController_IntVariables[0]);
            }
            if (sPCDB.SkillPrimaryController_FloatVariables[0] != null)
            {
                ParseDataHelper.ResetFsmValue(pMF, sPCDB.SkillPrimaryController_FloatVariables[0]);
            }
            if (sPCDB.SkillPrimaryController_ColorVariables[0] != null)
            {
                ParseDataHelper.ResetFsmValue(pMF, sPCDB.SkillPrimaryController_ColorVariables[0]);
            }
            if (sPCDB.SkillPrimaryController_Vector2Variables[0] != null)
            {
                ParseDataHelper.ResetFsmValue(pMF, sPCDB.SkillPrimaryController_Vector2Variables[0]);
            }
            if (sPCDB.SkillPrimaryController_Vector3Variables[0] != null)
            {
                ParseDataHelper.ResetFsmValue(pMF, sPCDB.SkillPrimaryController_Vector3Variables[0]);
            }
        }
        // Slot 1 belongs to FsmHitEventHandler. Reusing pMF applies the same null and enabled test
        // to each FSM in turn.
        pMF = this.FsmHitEventHandler;
        if (pMF != null && pMF.enabled)
        {
            if (sPCDB.SkillPrimaryController_BoolVariables[1] != null)
            {
                ParseDataHelper.ResetFsmValue(pMF, sPCDB.SkillPrimaryController_BoolVariables[1]);
            }
            if (sPCDB.SkillPrimaryController_IntVariables[1] != null)
            {
                ParseDataHelper.ResetFsmValue(pMF, sPCDB.SkillPrimaryController_IntVariables[1]);
            }
            if (sPCDB.SkillPrimaryController_FloatVariables[1] != null)
            {
                ParseDataHelper.ResetFsmValue(pMF, sPCDB.SkillPrimaryController_FloatVariables[1]);
            }
            if (sPCDB.SkillPrimaryController_ColorVariables[1] != null)
            {
                ParseDataHelper.ResetFsmValue(pMF, sPCDB.SkillPrimaryController_ColorVariables[1]);
            }
            if (sPCDB.SkillPrimaryController_Vector2Variables[1] != null)
            {
                ParseDataHelper.ResetFsmValue(pMF, sPCDB.SkillPrimaryController_Vector2Variables[1]);
            }
            if (sPCDB.SkillPrimaryController_Vector3Variables[1] != null)
            {
                ParseDataHelper.ResetFsmValue(pMF, sPCDB.SkillPrimaryController_Vector3Variables[1]);
            }
        }
        // Slot 2 belongs to FsmActionController.
        pMF = this.FsmActionController;
        if (pMF != null && pMF.enabled)
        {
            if (sPCDB.SkillPrimaryController_BoolVariables[2] != null)
            {
                ParseDataHelper.ResetFsmValue(pMF, sPCDB.SkillPrimaryController_BoolVariables[2]);
            }
            if (sPCDB.SkillPrimaryController_IntVariables[2] != null)
            {
                ParseDataHelper.ResetFsmValue(pMF, sPCDB.SkillPrimaryController_IntVariables[2]);
            }
            if (sPCDB.SkillPrimaryController_FloatVariables[2] != null)
            {
                ParseDataHelper.ResetFsmValue(pMF, sPCDB.SkillPrimaryController_FloatVariables[2]);
            }
            if (sPCDB.SkillPrimaryController_ColorVariables[2] != null)
            {
                ParseDataHelper.ResetFsmValue(pMF, sPCDB.SkillPrimaryController_ColorVariables[2]);
            }
            if (sPCDB.SkillPrimaryController_Vector2Variables[2] != null)
            {
                ParseDataHelper.ResetFsmValue(pMF, sPCDB.SkillPrimaryController_Vector2Variables[2]);
            }
            if (sPCDB.SkillPrimaryController_Vector3Variables[2] != null)
            {
                ParseDataHelper.ResetFsmValue(pMF, sPCDB.SkillPrimaryController_Vector3Variables[2]);
            }
        }
        // Slot 3 belongs to FsmSkillEffectHandler.
        pMF = this.FsmSkillEffectHandler;
        if (pMF != null && pMF.enabled)
        {
            if (sPCDB.SkillPrimaryController_BoolVariables[3] != null)
            {
                ParseDataHelper.ResetFsmValue(pMF, sPCDB.SkillPrimaryController_BoolVariables[3]);
            }
            if (sPCDB.SkillPrimaryController_IntVariables[3] != null)
            {
                ParseDataHelper.ResetFsmValue(pMF, sPCDB.SkillPrimaryController_IntVariables[3]);
            }
            if (sPCDB.SkillPrimaryController_FloatVariables[3] != null)
            {
                ParseDataHelper.ResetFsmValue(pMF, sPCDB.SkillPrimaryController_FloatVariables[3]);
            }
            if (sPCDB.SkillPrimaryController_ColorVariables[3] != null)
            {
                ParseDataHelper.ResetFsmValue(pMF, sPCDB.SkillPrimaryController_ColorVariables[3]);
            }
            if (sPCDB.SkillPrimaryController_Vector2Variables[3] != null)
            {
                ParseDataHelper.ResetFsmValue(pMF, sPCDB.SkillPrimaryController_Vector2Variables[3]);
            }
            if (sPCDB.SkillPrimaryController_Vector3Variables[3] != null)
            {
                ParseDataHelper.ResetFsmValue(pMF, sPCDB.SkillPrimaryController_Vector3Variables[3]);
            }
        }
        // Slot 4 belongs to FsmSkillAttributeHandler.
        pMF = this.FsmSkillAttributeHandler;
        if (pMF != null && pMF.enabled)
        {
            if (sPCDB.SkillPrimaryController_BoolVariables[4] != null)
            {
                ParseDataHelper.ResetFsmValue(pMF, sPCDB.SkillPrimaryController_BoolVariables[4]);
            }
            if (sPCDB.SkillPrimaryController_IntVariables[4] != null)
            {
                ParseDataHelper.ResetFsmValue(pMF, sPCDB.SkillPrimaryController_IntVariables[4]);
            }
            if (sPCDB.SkillPrimaryController_FloatVariables[4] != null)
            {
                ParseDataHelper.ResetFsmValue(pMF, sPCDB.SkillPrimaryController_FloatVariables[4]);
            }
            if (sPCDB.SkillPrimaryController_ColorVariables[4] != null)
            {
                ParseDataHelper.ResetFsmValue(pMF, sPCDB.SkillPrimaryController_ColorVariables[4]);
            }
            if (sPCDB.SkillPrimaryController_Vector2Variables[4] != null)
            {
                ParseDataHelper.ResetFsmValue(pMF, sPCDB.SkillPrimaryController_Vector2Variables[4]);
            }
            if (sPCDB.SkillPrimaryController_Vector3Variables[4] != null)
            {
                ParseDataHelper.ResetFsmValue(pMF, sPCDB.SkillPrimaryController_Vector3Variables[4]);
            }
        }
        // Slot 5, the last, belongs to FsmCharacterPositionController. Any further FSM needs a
        // matching index here and in the backup.
        pMF = this.FsmCharacterPositionController;
        if (pMF != null && pMF.enabled)
        {
            if (sPCDB.SkillPrimaryController_BoolVariables[5] != null)
            {
                ParseDataHelper.ResetFsmValue(pMF, sPCDB.SkillPrimaryController_BoolVariables[5]);
            }
            if (sPCDB.SkillPrimaryController_IntVariables[5] != null)
            {
                ParseDataHelper.ResetFsmValue(pMF, sPCDB.SkillPrimaryController_IntVariables[5]);
            }
            if (sPCDB.SkillPrimaryController_FloatVariables[5] != null)
            {
                ParseDataHelper.ResetFsmValue(pMF, sPCDB.SkillPrimaryController_FloatVariables[5]);
            }
            if (sPCDB.SkillPrimaryController_ColorVariables[5] != null)
            {
                ParseDataHelper.ResetFsmValue(pMF, sPCDB.SkillPrimaryController_ColorVariables[5]);
            }
            if (sPCDB.SkillPrimaryController_Vector2Variables[5] != null)
            {
                ParseDataHelper.ResetFsmValue(pMF, sPCDB.SkillPrimaryController_Vector2Variables[5]);
            }
            if (sPCDB.SkillPrimaryController_Vector3Variables[5] != null)
            {
                ParseDataHelper.ResetFsmValue(pMF, sPCDB.SkillPrimaryController_Vector3Variables[5]);
            }
        }
    }
    /// <summary>
    /// Records each FSM's variables the first time any context with this SkillTemplate calls it.
    /// Later calls for the same template return at once, so the snapshot reflects the FSM state
    /// seen by that first caller. For example, if two contexts share a template and the first one
    /// changes a float before calling this, that changed value is what the restore puts back for
    /// both.
    /// </summary>
    private void BackupSkillPrimaryControllerInitData()
    {
        // The early return keeps the Add below from throwing ArgumentException on a duplicate key.
        if (SkillControllerContext.mSkillControllerContextDataBackupDict.ContainsKey(this.SkillTemplate))
        {
            return;
        }
        SkillPrimaryControllerDataBackup sPCDB = new SkillPrimaryControllerDataBackup();
        // The entry is added before any copying. Even when every FSM is null or disabled, the
        // template counts as backed up: later calls stop at the check above, and the restore finds
        // an entry whose slots this method never filled.
        SkillControllerContext.mSkillControllerContextDataBackupDict.Add(this.SkillTemplate, sPCDB);
        PlayMakerFSM pMF = this.FsmMainController;
        // An FSM that is null or disabled at this moment is not recorded. Its slot stays unfilled
        // for the template even if the FSM is enabled on a later call.
        if (pMF != null && pMF.enabled)
        {
            // BoolVariables holds the FSM's declared bool variables. The other five types below
            // follow the same pattern, each into its own array of slots.
            HutongGames.PlayMaker.FsmBool[] tmpFsmData = pMF.FsmVariables.BoolVariables;
            // An empty array is not copied, which leaves the slot unfilled so the restore skips
            // that type for this FSM.
            if (0 < tmpFsmData.Length)
            {
                // The slot stores whatever CopyFsmData returns for the array, and
                // ParseDataHelper.ResetFsmValue later receives exactly this value.
                sPCDB.SkillPrimaryController_BoolVariables[0] = ParseDataHelper.CopyFsmData(tmpFsmData);
            }
            HutongGames.PlayMaker.FsmInt[] tmpFsmData_02 = pMF.FsmVariables.IntVariables;
            if (0 < tmpFsmData_02.Length)
            {
                sPCDB.SkillPrimaryController_IntVariables[0] = ParseDataHelper.CopyFsmData(tmpFsmData_02);
            }
            HutongGames.PlayMaker.FsmFloat[] tmpFsmData_03 = pMF.FsmVariables.FloatVariables;
            if (0 < tmpFsmData_03.Length)
            {
                sPCDB.SkillPrimaryController_FloatVariables[0] = ParseDataHelper.CopyFsmData(tmpFsmData_03);
            }
            HutongGames.PlayMaker.FsmColor[] tmpFsmData_04 = pMF.FsmVariables.ColorVariables;
            if (0 < tmpFsmData_04.Length)
            {
                sPCDB.SkillPrimaryController_ColorVariables[0] = ParseDataHelper.CopyFsmData(tmpFsmData_04);
            }
            HutongGames.PlayMaker.FsmVector2[] tmpFsmData_05 = pMF.FsmVariables.Vector2Variables;
            if (0 < tmpFsmData_05.Length)
            {
                sPCDB.SkillPrimaryController_Vector2Variables[0] = ParseDataHelper.CopyFsmData(tmpFsmData_05);
            }
            HutongGames.PlayMaker.FsmVector3[] tmpFsmData_06 = pMF.FsmVariables.Vector3Variables;
            if (0 < tmpFsmData_06.Length)
            {
                sPCDB.SkillPrimaryController_Vector3Variables[0] = ParseDataHelper.CopyFsmData(tmpFsmData_06);
            }
        }
        // Slot 1, FsmHitEventHandler. Each block stores into the same index the restore reads for
        // that FSM.
        pMF = this.FsmHitEventHandler;
        if (pMF != null && pMF.enabled)
        {
            HutongGames.PlayMaker.FsmBool[] tmpFsmData = pMF.FsmVariables.BoolVariables;
            if (0 < tmpFsmData.Length)
            {
                sPCDB.SkillPrimaryController_BoolVariables[1] = ParseDataHelper.CopyFsmData(tmpFsmData);
            }
            HutongGames.PlayMaker.FsmInt[] tmpFsmData_02 = pMF.FsmVariables.IntVariables;
            if (0 < tmpFsmData_02.Length)
            {
                sPCDB.SkillPrimaryController_IntVariables[1] = ParseDataHelper.CopyFsmData(tmpFsmData_02);
            }
            HutongGames.PlayMaker.FsmFloat[] tmpFsmData_03 = pMF.FsmVariables.FloatVariables;
            if (0 < tmpFsmData_03.Length)
            {
                sPCDB.SkillPrimaryController_FloatVariables[1] = ParseDataHelper.CopyFsmData(tmpFsmData_03);
            }
            HutongGames.PlayMaker.FsmColor[] tmpFsmData_04 = pMF.FsmVariables.ColorVariables;
            if (0 < tmpFsmData_04.Length)
            {
                sPCDB.SkillPrimaryController_ColorVariables[1] = ParseDataHelper.CopyFsmData(tmpFsmData_04);
            }
            HutongGames.PlayMaker.FsmVector2[] tmpFsmData_05 = pMF.FsmVariables.Vector2Variables;
            if (0 < tmpFsmData_05.Length)
            {
                sPCDB.SkillPrimaryController_Vector2Variables[1] = ParseDataHelper.CopyFsmData(tmpFsmData_05);
            }
            HutongGames.PlayMaker.FsmVector3[] tmpFsmData_06 = pMF.FsmVariables.Vector3Variables;
            if (0 < tmpFsmData_06.Length)
            {
                sPCDB.SkillPrimaryController_Vector3Variables[1] = ParseDataHelper.CopyFsmData(tmpFsmData_06);
            }
        }
        // Slot 2, FsmActionController.
        pMF = this.FsmActionController;
        if (pMF != null && pMF.enabled)
        {
            HutongGames.PlayMaker.FsmBool[] tmpFsmData = pMF.FsmVariables.BoolVariables;
            if (0 < tmpFsmData.Length)
            {
                sPCDB.SkillPrimaryController_BoolVariables[2] = ParseDataHelper.CopyFsmData(tmpFsmData);
            }
            HutongGames.PlayMaker.FsmInt[] tmpFsmData_02 = pMF.FsmVariables.IntVariables;
            if (0 < tmpFsmData_02.Length)
            {
                sPCDB.SkillPrimaryController_IntVariables[2] = ParseDataHelper.CopyFsmData(tmpFsmData_02);
            }
            HutongGames.PlayMaker.FsmFloat[] tmpFsmData_03 = pMF.FsmVariables.FloatVariables;
            if (0 < tmpFsmData_03.Length)
            {
                sPCDB.SkillPrimaryController_FloatVariables[2] = ParseDataHelper.CopyFsmData(tmpFsmData_03);
            }
            HutongGames.PlayMaker.FsmColor[] tmpFsmData_04 = pMF.FsmVariables.ColorVariables;
            if (0 < tmpFsmData_04.Length)
            {
                sPCDB.SkillPrimaryController_ColorVariables[2] = ParseDataHelper.CopyFsmData(tmpFsmData_04);
            }
            HutongGames.PlayMaker.FsmVector2[] tmpFsmData_05 = pMF.FsmVariables.Vector2Variables;
            if (0 < tmpFsmData_05.Length)
            {
                sPCDB.SkillPrimaryController_Vector2Variables[2] = ParseDataHelper.CopyFsmData(tmpFsmData_05);
            }
            HutongGames.PlayMaker.FsmVector3[] tmpFsmData_06 = pMF.FsmVariables.Vector3Variables;
            if (0 < tmpFsmData_06.Length)
            {
                sPCDB.SkillPrimaryController_Vector3Variables[2] = ParseDataHelper.CopyFsmData(tmpFsmData_06);
            }
        }
        // Slot 3, FsmSkillEffectHandler.
        pMF = this.FsmSkillEffectHandler;
        if (pMF != null && pMF.enabled)
        {
            HutongGames.PlayMaker.FsmBool[] tmpFsmData = pMF.FsmVariables.BoolVariables;
            if (0 < tmpFsmData.Length)
            {
                sPCDB.SkillPrimaryController_BoolVariables[3] = ParseDataHelper.CopyFsmData(tmpFsmData);
            }
            HutongGames.PlayMaker.FsmInt[] tmpFsmData_02 = pMF.FsmVariables.IntVariables;
            if (0 < tmpFsmData_02.Length)
            {
                sPCDB.SkillPrimaryController_IntVariables[3] = ParseDataHelper.CopyFsmData(tmpFsmData_02);
            }
            HutongGames.PlayMaker.FsmFloat[] tmpFsmData_03 = pMF.FsmVariables.FloatVariables;
            if (0 < tmpFsmData_03.Length)
            {
                sPCDB.SkillPrimaryController_FloatVariables[3] = ParseDataHelper.CopyFsmData(tmpFsmData_03);
            }
            HutongGames.PlayMaker.FsmColor[] tmpFsmData_04 = pMF.FsmVariables.ColorVariables;
            if (0 < tmpFsmData_04.Length)
            {
                sPCDB.SkillPrimaryController_ColorVariables[3] = ParseDataHelper.CopyFsmData(tmpFsmData_04);
            }
            HutongGames.PlayMaker.FsmVector2[] tmpFsmData_05 = pMF.FsmVariables.Vector2Variables;
            if (0 < tmpFsmData_05.Length)
            {
                sPCDB.SkillPrimaryController_Vector2Variables[3] = ParseDataHelper.CopyFsmData(tmpFsmData_05);
            }
            HutongGames.PlayMaker.FsmVector3[] tmpFsmData_06 = pMF.FsmVariables.Vector3Variables;
            if (0 < tmpFsmData_06.Length)
            {
                sPCDB.SkillPrimaryController_Vector3Variables[3] = ParseDataHelper.CopyFsmData(tmpFsmData_06);
            }
        }
        // Slot 4, FsmSkillAttributeHandler.
        pMF = this.FsmSkillAttributeHandler;
        if (pMF != null && pMF.enabled)
        {
            HutongGames.PlayMaker.FsmBool[] tmpFsmData = pMF.FsmVariables.BoolVariables;
            if (0 < tmpFsmData.Length)
            {
                sPCDB.SkillPrimaryController_BoolVariables[4] = ParseDataHelper.CopyFsmData(tmpFsmData);
            }
            HutongGames.PlayMaker.FsmInt[] tmpFsmData_02 = pMF.FsmVariables.IntVariables;
            if (0 < tmpFsmData_02.Length)
            {
                sPCDB.SkillPrimaryController_IntVariables[4] = ParseDataHelper.CopyFsmData(tmpFsmData_02);
            }
            HutongGames.PlayMaker.FsmFloat[] tmpFsmData_03 = pMF.FsmVariables.FloatVariables;
            if (0 < tmpFsmData_03.Length)
            {
                sPCDB.SkillPrimaryController_FloatVariables[4] = ParseDataHelper.CopyFsmData(tmpFsmData_03);
            }
            HutongGames.PlayMaker.FsmColor[] tmpFsmData_04 = pMF.FsmVariables.ColorVariables;
            if (0 < tmpFsmData_04.Length)
            {
                sPCDB.SkillPrimaryController_ColorVariables[4] = ParseDataHelper.CopyFsmData(tmpFsmData_04);
            }
            HutongGames.PlayMaker.FsmVector2[] tmpFsmData_05 = pMF.FsmVariables.Vector2Variables;
            if (0 < tmpFsmData_05.Length)
            {
                sPCDB.SkillPrimaryController_Vector2Variables[4] = ParseDataHelper.CopyFsmData(tmpFsmData_05);
            }
            HutongGames.PlayMaker.FsmVector3[] tmpFsmData_06 = pMF.FsmVariables.Vector3Variables;
            if (0 < tmpFsmData_06.Length)
            {
                sPCDB.SkillPrimaryController_Vector3Variables[4] = ParseDataHelper.CopyFsmData(tmpFsmData_06);
            }
        }
        // Slot 5, FsmCharacterPositionController, the last FSM recorded.
        pMF = this.FsmCharacterPositionController;
        if (pMF != null && pMF.enabled)
        {
            HutongGames.PlayMaker.FsmBool[] tmpFsmData = pMF.FsmVariables.BoolVariables;
            if (0 < tmpFsmData.Length)
            {
                sPCDB.SkillPrimaryController_BoolVariables[5] = ParseDataHelper.CopyFsmData(tmpFsmData);
            }
            HutongGames.PlayMaker.FsmInt[] tmpFsmData_02 = pMF.FsmVariables.IntVariables;
            if (0 < tmpFsmData_02.Length)
            {
                sPCDB.SkillPrimaryController_IntVariables[5] = ParseDataHelper.CopyFsmData(tmpFsmData_02);
            }
            HutongGames.PlayMaker.FsmFloat[] tmpFsmData_03 = pMF.FsmVariables.FloatVariables;
            if (0 < tmpFsmData_03.Length)
            {
                sPCDB.SkillPrimaryController_FloatVariables[5] = ParseDataHelper.CopyFsmData(tmpFsmData_03);
            }
            HutongGames.PlayMaker.FsmColor[] tmpFsmData_04 = pMF.FsmVariables.ColorVariables;
            if (0 < tmpFsmData_04.Length)
            {
                sPCDB.SkillPrimaryController_ColorVariables[5] = ParseDataHelper.CopyFsmData(tmpFsmData_04);
            }
            HutongGames.PlayMaker.FsmVector2[] tmpFsmData_05 = pMF.FsmVariables.Vector2Variables;
            if (0 < tmpFsmData_05.Length)
            {
                sPCDB.SkillPrimaryController_Vector2Variables[5] = ParseDataHelper.CopyFsmData(tmpFsmData_05);
            }
            HutongGames.PlayMaker.FsmVector3[] tmpFsmData_06 = pMF.FsmVariables.Vector3Variables;
            if (0 < tmpFsmData_06.Length)
            {
                sPCDB.SkillPrimaryController_Vector3Variables[5] = ParseDataHelper.CopyFsmData(tmpFsmData_06);
            }
        }
    }
    /// <summary>
    /// Hides the primary controller object when the context is recycled, then lets the base class
    /// reset. Unity's overloaded comparison makes a destroyed GameObject compare equal to null, so
    /// a destroyed controller is skipped rather than touched. The activeSelf test avoids calling
    /// SetActive when the object is already inactive. The static backup dictionary is not cleared
    /// here, so snapshots survive every reset.
    /// </summary>
    public override void Reset()
    {
        if (null != this.SkillPrimaryController && this.SkillPrimaryController.activeSelf)
        {
            // Deactivating the object also makes its children inactive in the hierarchy, though
            // their own active flags stay as they were.
            this.SkillPrimaryController.SetActive(false);
        }
        base.Reset();
    }
}
