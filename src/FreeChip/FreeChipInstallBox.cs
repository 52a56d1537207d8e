/*
 * Shows the list of free-chip offers. A tab click sends a request for the first page of either
 * games or applications, and the server's reply is drawn as scroll-view rows. OnTabChange picks
 * the offer type from the clicked button's name. ShowFreeChipInstall clears the list and rebuilds
 * it from the rows it is given each time it is called.
 */
using UnityEngine;
using System.Collections.Generic;
using Sfs2X.Entities.Data;

namespace FreeChip
{
	public class FreeChipInstallBox : BaseBox
	{
		public const string FREE_CHIP_GAME = "FreeChipGame";		
		public const string FREE_CHIP_APPLICATION = "FreeChipApplication";

		public GameObject scrollView;
		private ScrollViewCommon _scrollView;
		public List<GameObject> freeChipItem;

		public void OnTabChange()
		{
			SFSObject req = new SFSObject();
			// The clicked button's name must match FREE_CHIP_GAME or FREE_CHIP_APPLICATION
			// exactly; any other name sends no request.
			switch(UIButton.current.name)
			{
			case FREE_CHIP_GAME:
				req.PutInt("type", FreeChipInstallParams.GAME);
				// Page 0 with length 30 asks only for the first 30 offers of the chosen type.
				req.PutInt("p-page", 0);
				req.PutInt("p-length", 30);
				FreeChipInstallRequest.SendMessage(req);
				break;
			case FREE_CHIP_APPLICATION:
				req.PutInt("type", FreeChipInstallParams.APPLICATION);
				req.PutInt("p-page", 0);
				req.PutInt("p-length", 30);
				FreeChipInstallRequest.SendMessage(req);
				break;
			}
		}

		public void ShowFreeChipInstall(SFSArray rows)
		{
			freeChipItem = new List<GameObject>();
			_scrollView = scrollView.GetComponent<ScrollViewCommon>();
			_scrollView.RemoveallChild();

			GameObject freeChipInstallItemObj;
			SFSObject item;
			for(int i = 0; i < rows.Size(); i++)
			{
				item = (SFSObject)rows.GetSFSObject(i);
				int userStatus = item.GetInt("u-status");
				// Rows whose u-status is above 1 get no row. The rank passed below is i+1, so a
				// skipped row leaves a gap in the numbering: if row 1 is skipped, the rows shown
				// are numbered 1 and then 3.
				if (userStatus>1) {
					continue;
				}

				//Row (row của scrollview)
				freeChipInstallItemObj = NGUITools.AddChild(this.scrollView, StaticPrefab.GetPrefab("Prefabs/FreeChip/GameItem/FreeChipInstallItem"));

				freeChipInstallItemObj.GetComponent<FreeChipInstallItem>().AddInfo(i+1, item);
				freeChipItem.Add(freeChipInstallItemObj);
				_scrollView.AddGameObject(freeChipInstallItemObj, i.ToString(), 650, 110, false);
			}
			// The layout is refreshed once, after all rows have been added.
			_scrollView.UpdateScrollView(true);
		}
	}
}
