/*
 * Variant whose _ScaleIng only reports progress to OnScaleIng and leaves localScale untouched.
 * EndScale still reports 1 and then raises OnScaleEnd.
 */
using UnityEngine;

public class UIScaleItemN : UIScaleItem
{
    

    public static new UIScaleItem Get(GameObject go)
    {
        UIScaleItem pos = go.transform.GetComponent<UIScaleItemN>();
        if (pos == null)
        {
            pos = go.AddComponent<UIScaleItemN>();
        }
        return pos;
    }

   protected override void _ScaleIng(float value)
   {
       if (this.OnScaleIng != null)
           this.OnScaleIng(value);
   }


    public override void EndScale()
    {
        base.EndScale();
    }
}
