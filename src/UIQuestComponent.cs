using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Quest panel of the tasks window: one row (a copy of the reward-info template under
/// "ScrollView/Grid") per main task that is done and waits to be collected, with the task's name
/// on the row's "NameLabel".
/// </summary>
public class UIQuestComponent : MonoBehaviour
{
    public const int _MAIN_TASK_TAG = 1;

    public enum DailyQuestType
    {
        DQT_MAIN_TASK = 0,
    }

    private GameObject _itemTemplete;
    private UIGrid _grid;
    protected List<ReceiveDataTaskProperty> _tasks = new List<ReceiveDataTaskProperty>();

    public void SetItemTemplete(GameObject templete)
    {
        _itemTemplete = templete;
    }

    public void AddReference()
    {
        Transform grid = transform.Find("ScrollView/Grid");
        _grid = grid != null ? grid.GetComponent<UIGrid>() : null;
    }

    public void AddEventListener()
    {
    }

    public void RemoveEventListener()
    {
    }

    public void Show()
    {
        gameObject.SetActive(true);
        Reflesh();
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public bool IsShow()
    {
        return gameObject.activeSelf;
    }

    public virtual void Reflesh()
    {
        UITasksComponent.GetQuestList(UIAchievementTypeItem.ACHIEVEMENT_ITEM_TYPE.ITEM_TYPE_COLLECTABLE, ref _tasks);
        _BuildRows();
    }

    /// <summary>
    /// Rebuilds the rows: clears the grid, then adds one template copy per task.
    /// </summary>
    protected void _BuildRows()
    {
        if (_grid == null || _itemTemplete == null)
        {
            return;
        }
        while (_grid.transform.childCount > 0)
        {
            Transform child = _grid.transform.GetChild(0);
            child.parent = null;
            NGUITools.Destroy(child.gameObject);
        }
        for (int i = 0; i < _tasks.Count; i++)
        {
            GameObject row = NGUITools.AddChild(_grid.gameObject, _itemTemplete);
            row.SetActive(true);
            TaskStruct task = ViSealedDB<TaskStruct>.GetData((int)_tasks[i].TaskID.Value);
            Transform name = row.transform.Find("NameLabel");
            if (task != null && name != null)
            {
                name.GetComponent<UILabel>().text = task.Name;
            }
        }
        _grid.Reposition();
    }
}
