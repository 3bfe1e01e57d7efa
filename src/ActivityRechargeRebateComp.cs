/*
 * Each time the panel is shown, after the base Show runs, fills five labels with five fixed text
 * entries read from the UI text table.
 */
using UnityEngine;

public class ActivityRechargeRebateComp : ActivityScriptManager
{
    public UILabel line1;
    public UILabel line2;
    public UILabel line3;
    public UILabel line4;
    public UILabel line5;


    public override void Show()
    {
        base.Show();
        line1.text = ViSealedDB<UITextStruct>.GetData(52033).Name;
        line2.text = ViSealedDB<UITextStruct>.GetData(52034).Name;
        line3.text = ViSealedDB<UITextStruct>.GetData(52035).Name;
        line4.text = ViSealedDB<UITextStruct>.GetData(52036).Name;
        line5.text = ViSealedDB<UITextStruct>.GetData(52037).Name;
    }
}
