using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The achievement page of the task window: one row, a copy of the reward info template, for each
/// achievement task of the chosen type (UITasksComponent.GetAchieveList), its first label showing
/// the task's name. Reflesh rebuilds the rows from the player's current tasks.
/// </summary>
public class AchievementTaskComponent : BaseSubPanelComp
{
	GameObject _itemTemplate;
	UIAchievementTypeItem.ACHIEVEMENT_ITEM_TYPE _type;
	List<ReceiveDataTaskProperty> _tasks = new List<ReceiveDataTaskProperty>();
	List<GameObject> _rows = new List<GameObject>();

	public void SetItemTemplete(GameObject template)
	{
		_itemTemplate = template;
	}

	public void SetData(UIAchievementTypeItem.ACHIEVEMENT_ITEM_TYPE type)
	{
		_type = type;
		Reflesh();
	}

	public void Reflesh()
	{
		UITasksComponent.GetAchieveList(_type, ref _tasks);
		for (int i = 0; i < _rows.Count; i++)
		{
			Destroy(_rows[i]);
		}
		_rows.Clear();
		if (_itemTemplate == null)
		{
			return;
		}
		for (int i = 0; i < _tasks.Count; i++)
		{
			GameObject row = NGUITools.AddChild(gameObject, _itemTemplate);
			row.SetActive(true);
			TaskStruct task = ViSealedDB<TaskStruct>.GetData((int)_tasks[i].TaskID.Value);
			UILabel label = row.GetComponentInChildren<UILabel>(true);
			if (label != null && task != null)
			{
				label.text = task.Name;
			}
			_rows.Add(row);
		}
		UIGrid grid = GetComponentInChildren<UIGrid>();
		if (grid != null)
		{
			grid.Reposition();
		}
	}
}
