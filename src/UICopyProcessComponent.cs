/*
 * Builds a row of progress bars, one per chapter ID from 1 to Datas.Count - 1, cloned from a
 * hidden template and laid out horizontally. SetData moves the single selected highlight to one
 * chapter. Init must run first, since it finds the template and root and builds every bar.
 */
using UnityEngine;
using System.Collections.Generic;

public class UICopyProcessComponent:MonoBehaviour
{
    private GameObject _gridRoot;

    private CopyProcessBar _templateBar;
    /// <summary>
    /// Only one bar is selected at a time; SetData clears the previous one.
    /// </summary>
    private CopyProcessBar _selectedBar;

    Dictionary<int, CopyProcessBar> _dic = new Dictionary<int, CopyProcessBar>();

    public void Init()
    {
        this._templateBar = this.transform.Find("Bar").GetComponent<CopyProcessBar>();
        this._templateBar.gameObject.SetActive(false);

        this._gridRoot = this.transform.Find("Root").gameObject;

        this._Bind();
    }

    private void _Bind()
    {
        for (int i = 1; i < ViSealedDB<StorySpaceStruct>.Datas.Count; i++)
        {
            this._AddItem(i);
        }
    }

    public void SetData(int index)
    {
        if (_selectedBar != null)
        {
            _selectedBar.SetSelected(false);
        }        

        // Throws KeyNotFoundException for an index outside the created range.
        _selectedBar = _dic[index];
        _selectedBar.SetSelected(true);
    }

    private void _AddItem(int index)
    {
        if (this._dic.ContainsKey(index) == false)
        {
            GameObject go = NGUITools.AddChild(this._gridRoot, this._templateBar.gameObject);
            go.SetActive(true);
            go.name = index.ToString();
          
            CopyProcessBar comp = go.GetComponent<CopyProcessBar>();
            comp.Init();
            
            this._dic[index] = comp;
        }

        this._dic[index].SetData(index);
        // Bars are 30 units apart, offset from the template by integer division. E.g. with Count 5
        // the offset is (index - 2) * 30, so chapter 1 sits at -30 and chapter 4 at +60.
        this._dic[index].transform.localPosition = new Vector3((index - ViSealedDB<StorySpaceStruct>.Datas.Count / 2) * 30, 0f, 0f) + this._templateBar.transform.localPosition;
    }
}
