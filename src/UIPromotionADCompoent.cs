/*
 * Shows promotion images one at a time, then removes its own window once they run out.
 * AddReference collects every image row from the ADImageStruct table that is undated or inside its
 * time window and whose texture loads. It then shows the first one. Each click on the close button
 * shows the next image. When the list is empty, the resident WND_PROMOTION_AD window is destroyed.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIPromotionADCompoent : BaseWinPanel
{
	private UITexture 		ADImg;
	private GameObject		closeBtn;	
	private List<Texture2D> imgTextures;

	public override void AddReference()
	{
		base.AddReference();
		ADImg 		= transform.Find ("AnchorCenter/ADImg").GetComponent<UITexture>();
		closeBtn	= transform.Find ("AnchorCenter/CloseBtn").gameObject;
		imgTextures	= new List<Texture2D>();
		LoadImgs ();
		RequestToShowOneImg ();
	}

	public override void AddEventListener ()
	{
		base.AddEventListener ();
		UIEventListener.Get (closeBtn).onClick = OnCloseBtnClick;
	}

	public override void RemoveEventListener ()
	{
		base.RemoveEventListener ();
	}

	void LoadImgs(){
		List<ADImageStruct> sortedImg = ViSealedDB<ADImageStruct>.Datas;
		for(int i=0;i<sortedImg.Count;i++){
			bool checkTime = false;
			ADImageStruct node = sortedImg[i];
			EActivityTimeType type =(EActivityTimeType)node.TimeType;
			//不限时
			if(type == EActivityTimeType.ACTIVITY_TIME_TPYE_NONE)
			{
				checkTime = true;
			}
			else
			{
					// Server time is divided by 100 to compare, in seconds, with the row's start
					// and end. The range includes the start and excludes the end.
					long curTime = (long)(ViTimerInstance.ServerTime / 100);
					long begintime = ActivityHelper.GetDateTimeTotalSeconds(node.StartTime,type);
					long endRemainTime = ActivityHelper.GetDateTimeTotalSeconds(node.EndTime,type);

					if(begintime <=  curTime && curTime < endRemainTime)
					{
						checkTime = true;
					}
			}

			// Rows with an empty or null image path, or whose texture fails to load, are skipped
			// without error.
			if(checkTime && node.ImagePath != null && node.ImagePath.Length>0){
				string realName = SysInfosVars.GetPNGFileName(node.ImagePath);
				Texture2D 	texture = ResourceModule.LoadAsset<Texture2D> (realName, ResType.T_UIDynamicTexture);
				//添加到列表
				if(texture!=null){
					imgTextures.Add(texture);
				}
			}
		}
	}
	
	/// <summary>
	/// Consumes images from the front of the list. When none are left, including when nothing
	/// loaded at all, the promotion window is destroyed.
	/// </summary>
	void RequestToShowOneImg(){
		if(imgTextures.Count > 0){
			Texture temp = imgTextures[0];
			ADImg.mainTexture = temp;
			imgTextures.RemoveAt(0);
		}else{
			cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_PROMOTION_AD);
		}
	}
	
	void OnCloseBtnClick(GameObject go){
		RequestToShowOneImg();
	}
}
