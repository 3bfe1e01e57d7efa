/*
 * Rule panel that fills a UITable with rows cloned from RuleItemPrefab, each row holding a Label
 * header and a Label2 body. AddReference must run before any fill method, since those methods use
 * the title label, table and prefab it finds. Each fill method adds its rows and then repositions
 * the table once. Text comes from UITextStruct rows or from a passed list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIRuleViewCompoment : BaseWinPanel
{
    private UILabel titleLabel;
    private UITable Table;
    private GameObject RuleItemPrefab;
    private int titlelId;
    private int startId;
    private int endId;
    private int contentID;

    private GameObject _backBtn;

    public override void Show()
    {
        base.Show();
    }
    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();
        _backBtn = this.transform.Find("Rule/Close").gameObject;
        titleLabel = this.transform.Find("Rule/Title/Label").GetComponent<UILabel>();
        Table = this.transform.Find("Rule/Panel/Info/Table").GetComponent<UITable>();

        RuleItemPrefab = this.transform.Find("Rule/Panel/Info/RuleItemPrefab").gameObject;
    }

	public void SetData(int titlelId, int startId, int endId,bool useNote=false)
    {
        this.titlelId = titlelId;
        this.startId = startId;
        this.endId = endId;

		initView (useNote);
    }

	private void initView(bool useNote)
	{
		titleLabel.text = ViSealedDB<UITextStruct>.Data(this.titlelId).Name;
		// With useNote, every ID from startId to endId gives one row, with its Name as the header
		// and its Note as the body.
		if (useNote) {
			for (int i = startId; i <= endId; i++) {
				GameObject tempGameObject = NGUITools.AddChild (this.Table.gameObject, this.RuleItemPrefab);
				tempGameObject.name = "Item" + i;
				tempGameObject.SetActive (true);

				UITextStruct tempUITextStruct = ViSealedDB<UITextStruct>.Data (i);
				tempGameObject.transform.Find ("Label").GetComponent<UILabel> ().text = tempUITextStruct.Name;
				// The Replace turns each marker sequence in the text into a line break.
				tempGameObject.transform.Find ("Label2").GetComponent<UILabel> ().text = tempUITextStruct.Note.Replace ("???", "\n");

			}
		}
		else{
        // Without useNote, IDs are read in pairs: the first ID's Name is the header and the next
        // ID's Name is the body. A range of 10 to 15 gives rows 10/11, 12/13 and 14/15; with endId
        // 14 the last row still reads 15.
        for (int i = this.startId; i <= this.endId; i += 2)
        {
            GameObject tempGameObject = NGUITools.AddChild(this.Table.gameObject, this.RuleItemPrefab);
            tempGameObject.name = "Item" + i;
            tempGameObject.SetActive(true);
            tempGameObject.transform.Find("Label").GetComponent<UILabel>().text = ViSealedDB<UITextStruct>.Data(i).Name;
            tempGameObject.transform.Find("Label2").GetComponent<UILabel>().text = ViSealedDB<UITextStruct>.Data(i + 1).Name.Replace("???", "\n");
        }
		}
        this.Table.repositionNow = true;
        this.Table.Reposition();
    }

	/// <summary>
	/// Adds one row per string with an empty header; the title comes from a fixed text ID.
	/// </summary>
	public void initViewForDoubleAdvance(List<string> advanceList){
		titleLabel.text = this._GetTextName(100980);
		for(int i=0;i<advanceList.Count;i++){
			GameObject tempGameObject = NGUITools.AddChild(this.Table.gameObject, this.RuleItemPrefab);
			tempGameObject.name = "Item" + i;
			tempGameObject.SetActive(true);
			tempGameObject.transform.Find("Label").GetComponent<UILabel>().text = string.Empty;
			tempGameObject.transform.Find("Label2").GetComponent<UILabel>().text = advanceList[i];
		}

		Table.repositionNow = true;
		Table.Reposition();
	}




    /// <summary>
    /// Builds a single left-aligned row. The title Note is moved to x -210 at size 36, and the
    /// content Note is clamped into a 610 by 450 box at size 29.
    /// </summary>
    public void SetData(int titleID, int contentID)
    {
        this.titlelId = titleID;
        this.contentID = contentID;
        titleLabel.text = ViSealedDB<UITextStruct>.Data(titleID).Note;
        titleLabel.cachedTransform.localPosition = new Vector3(-210, titleLabel.cachedTransform.localPosition.y, titleLabel.cachedTransform.localPosition.z);
        titleLabel.pivot = UIWidget.Pivot.Left;
        titleLabel.fontSize = 36;

        GameObject tempGameObject = NGUITools.AddChild(this.Table.gameObject, this.RuleItemPrefab);
        tempGameObject.name = "Item" + tempGameObject;
        tempGameObject.SetActive(true);
        UILabel Label = tempGameObject.transform.Find("Label").GetComponent<UILabel>();
        Label.text = ViSealedDB<UITextStruct>.Data(this.contentID).Note.Replace("\\???", "\n"); ;
        Label.overflowMethod = UILabel.Overflow.ClampContent;
        Label.fontSize = 29;
        Label.SetDimensions(610, 450);
        tempGameObject.transform.Find("Label2").GetComponent<UILabel>().text = string.Empty;
        Table.Reposition();
    }

    private void _BackBtnOnClick(GameObject go)
    {
        _GetController().GetParent().Back();
    }

	public override void AddEventListener ()
	{
		base.AddEventListener ();
		// Hooks the close button found in AddReference; clicking it asks the controller's parent
		// to go back.
		UIEventListener.Get (_backBtn).onClick = _BackBtnOnClick;
	}

	public override void RemoveEventListener ()
	{
		base.RemoveEventListener ();
	}
}
