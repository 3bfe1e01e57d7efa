/*
 * Lists one UIJudianLevelInfo card for each stronghold level of a given type. Awake creates the
 * cards once, and UpdateInfo fills them from JudianManager's data for the chosen type.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIJudianList : MonoBehaviour {

	public UIGrid grid;
	public UIJudianLevelInfo judianPrefab;

	private List<UIJudianLevelInfo> listJudianInfo;

	private StrongholdType CurrentJudianType;
	private JudianStruct judianStruct;

	/// <summary>
	/// The prefab is activated while it is cloned, so the copies start active, and is hidden again
	/// afterwards. The loop adds one card per level from High through Low in enum order.
	/// </summary>
	void Awake()
	{
		judianPrefab.gameObject.SetActive(true);
		listJudianInfo = new List<UIJudianLevelInfo>();
		for(EJudianLevel i = EJudianLevel.High;i <= EJudianLevel.Low;i++)
		{
			UIJudianLevelInfo judianInfo = NGUITools.AddChild(grid.gameObject,judianPrefab.gameObject).GetComponent<UIJudianLevelInfo>();
			judianInfo.name = "JudianLevel" + (int)i;
			listJudianInfo.Add(judianInfo);
		}
		grid.Reposition();
		judianPrefab.gameObject.SetActive(false);
	}

	/// <summary>
	/// Positions 0 to 3 map to High, Middle, Primary and Low, following the order the cards were
	/// created in Awake.
	/// </summary>
	public void UpdateInfo(StrongholdType judianType)
	{
        CurrentJudianType = judianType;
		judianStruct = JudianManager.Instance.GetJudianStruct(CurrentJudianType);
		listJudianInfo[0].SetData(judianStruct.High);
		listJudianInfo[1].SetData(judianStruct.Middle);
		listJudianInfo[2].SetData(judianStruct.Primary);
        listJudianInfo[3].SetData(judianStruct.Low);
    }
}
