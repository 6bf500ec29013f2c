/*
 * Binds one story chapter card on the story map. On start it picks the chapter config by its
 * position in the id-sorted chapter table and pushes its images, rewards and per-slot conditions
 * to widgets. Story completion is counted both from the server record and from a client-side
 * check. When the client is ahead, the card refreshes its clouds and description, broadcasts a map
 * update and reports the client-completed ids to the server. While the chapter is incomplete, it
 * listens for the notify keys named by its story conditions and animates trailing dots under the
 * description. OnEnd removes the new-marker, ends the clouds manager and clears all state and
 * listeners through Reset.
 */
using System.Collections.Generic;

using UnityEngine;

using UIHolder = WelriLix.Module.UI.UIHolder;
using System.Linq;
using WelriLix.Util.Notify;
using System.Text;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
	public class UIBinderItemStoryChapter : UIBinder
	{
		/// <summary>
		/// Widget ids passed to the onUpdate* calls to pick which element of the panel is changed.
		/// </summary>
		private static class UIWidgetID
		{
			public const int Image_ChapterName = 1;
			public const int Txt_Desc = 2;
			public const int Image_Pic = 3;
			public const int List_Condition = 5;
			public const int List_Reward = 6;
			public const int Txt_Left = 7;
			public const int Txt_Locked = 8;
			public const int Image_Pic_Share = 9;
			public const int Image_Riddle = 10;
			public const int Btn_GetAward = 11;
			public const int Txt_Btn_Share = 11;
			public const int Obj_New = 12;
			public const int Txt_Btn_Story_Detail = 13;
			public const int Btn_HasAward = 14;
			public const int Txt_Btn_GetStoryAward = 15;
		}

		/// <summary>
		/// Setting the property pushes the list to its widget, but Reset clears the backing list in
		/// place through the getter, which does not call onUpdateLst.
		/// </summary>
		private List<id_and_num> _lst_Reward = new List<id_and_num>();
		private List<id_and_num> lst_Reward
		{
			get
			{
				return _lst_Reward;
			}
			set
			{
				_lst_Reward = value;
				onUpdateLst(UIWidgetID.List_Reward, value);
			}
		}

		private List<string> _lst_Condition = new List<string>();
		private List<string> lst_Condition
		{
			get
			{
				return _lst_Condition;
			}
			set
			{
				_lst_Condition = value;
				onUpdateLst(UIWidgetID.List_Condition, value);
			}
		}

		/// <summary>
		/// Write-only: these forward an image name to a widget and keep nothing, so the value
		/// cannot be read back.
		/// </summary>
		private string pic
		{
			set
			{
				onUpdateImg(UIWidgetID.Image_Pic, value);
			}
		}

		private string pic_Share
		{
			set
			{
				onUpdateImg(UIWidgetID.Image_Pic_Share, value);
			}
		}

		private string pic_Detail
		{
			set
			{
				onUpdateImg(UIWidgetID.Image_Riddle, value);
			}
		}

		/// <summary>
		/// The chapter name is shown as an image, so it goes through onUpdateImg rather than a text
		/// update.
		/// </summary>
		private string name
		{
			set
			{
				onUpdateImg(UIWidgetID.Image_ChapterName, value);
			}
		}

		private string _desc;
		private string desc
		{
			get
			{
				return _desc;
			}
			set
			{
				_desc = value;
				onUpdateTxt(UIWidgetID.Txt_Desc, value);
			}
		}

		private bool _hasComplete;
		/// <summary>
		/// Changing this updates no widget; setShowAwardBtn must run afterwards for the buttons to
		/// follow.
		/// </summary>
		private bool hasComplete
		{
			get
			{
				return _hasComplete;
			}
			set
			{
				_hasComplete = value;
			}
		}
		private bool _hasAward;
		private bool hasAward
		{
			get
			{
				return _hasAward;
			}
			set
			{
				_hasAward = value;
			}
		}
		private story_chapter_config chapterConfig;

		/// <summary>
		/// -1 means no chapter is bound, and both status update paths return at once in that case.
		/// </summary>
		private int chapterIdx = -1;

		private UIStoryChapterCloudsMgr cloudsMgr;
		private UIBinderStoryMain.ViewMode viewMode;
		
		/// <summary>
		/// Notify keys currently subscribed; Reset unsubscribes them before clearing, so the list
		/// must still be intact at that point.
		/// </summary>
		private List<string> allStoryNotifys = new List<string>();
		/// <summary>
		/// serverCount, clientCount and clientAllComplete are filled by CountCompleteStorys and
		/// read right after; clientAllComplete is cleared at the end of each status update.
		/// </summary>
		private int serverCount;
		private int clientCount;
		private List<int> clientAllComplete = new List<int>();

		private string _NewKey = string.Empty;

		/// <summary>
		/// Dot animation state: lastTime accumulates seconds, and each time it passes invertal (0.4
		/// s) pointCount steps through 0 to 6.
		/// </summary>
		private int pointCount;
		private float lastTime;
		private float invertal = 0.4f;
		private StringBuilder sb;
		/// <summary>
		/// Joined unlock texts, kept so OnUpdate can append the dots without stacking them onto
		/// desc.
		/// </summary>
		private string descbase = string.Empty;

		public UIBinderItemStoryChapter(int uiPanelType, int instanceID) : base(uiPanelType, instanceID) { }

		/// <summary>
		/// Both buttons are hidden first; for a completed chapter exactly one is shown, GetAward if
		/// unclaimed and HasAward if claimed, while an incomplete chapter shows neither.
		/// </summary>
		private void setShowAwardBtn()
		{
			onUpdateState_ShowOrHide(UIWidgetID.Btn_GetAward, false);
			onUpdateState_ShowOrHide(UIWidgetID.Btn_HasAward, false);
			if (hasComplete)
			{
				onUpdateState_ShowOrHide(UIWidgetID.Btn_GetAward, !hasAward);
				onUpdateState_ShowOrHide(UIWidgetID.Btn_HasAward, hasAward);
			}
		}

		public void CompleteReward()
		{
			hasComplete = UIFeatureMap_Story.HasChapterComplete(chapterConfig.id);
			hasAward = UIFeatureMap_Story.HasChapterAward(chapterConfig.id);
			setShowAwardBtn();
		}

		/// <summary>
		/// info must be a Pair of view mode and zero-based chapter index; Reset runs first so
		/// listeners from an earlier binding are removed.
		/// </summary>
		public override void OnStart(object info)
		{
			base.OnStart(info);
			var pInfo = info as WelriLix.Util.Pair<UIBinderStoryMain.ViewMode, int>;
			viewMode = pInfo.first;
			Reset();

			onUpdateName(UIWidgetID.Txt_Btn_GetStoryAward, DataParserHelper.getMessage(10061));
			onUpdateName(UIWidgetID.Txt_Btn_Share, DataParserHelper.getMessage(4507));
			onUpdateName(UIWidgetID.Txt_Btn_Story_Detail, DataParserHelper.getMessage(4508));

			chapterIdx = pInfo.second;
			// Chapter index 0 gives the key "44_1".
			_NewKey = "44_" + (chapterIdx + 1).ToString();

			// Chapters are sorted by id, so index 2 selects the config with the third smallest id.
			var d = PrototypeStorage.Instance.dict_story_chapter_config.Select(i => i.Value).OrderBy(i => i.id).ToList();
			chapterConfig = d[chapterIdx];

			onUpdateTxt(UIWidgetID.Txt_Left, DataParserHelper.getMessage(4502));//寄存
			onUpdateTxt(UIWidgetID.Txt_Locked, DataParserHelper.getMessage(4503));//剧情故事寄存中锁定状态

			this.name = UIFeatureMap_Story.GetChapterImgName(chapterConfig.id - 1);
			pic = chapterConfig.bg_locked;
			pic_Share = chapterConfig.bg;
			pic_Detail = chapterConfig.bg_back;

			lst_Reward = DataParserHelper.getIdAndNumsFromString(chapterConfig.loot);
			lst_Condition = PrototypeStorage.Instance.dict_story_config.Where(i => i.Value.chapter == chapterConfig.id).Select(i => i.Value).OrderBy(i => i.slot).Select(i => i.condition).ToList();

			UpdateStoryStatus();

			// hasComplete was just set by UpdateStoryStatus through UpdateDetail, so listeners are
			// added only for an unfinished chapter.
			if (!hasComplete)
			{
				FindAllStoryConditions();
			}

			// Registers the new-marker; OnEnd removes it with the same key, instance and widget.
			UIFeatureNew.instance.Add(_NewKey, insID, UIWidgetID.Obj_New, false);
		}

		private void UpdateDetail()
		{
			hasComplete = UIFeatureMap_Story.HasChapterComplete(chapterConfig.id);
			hasAward = UIFeatureMap_Story.HasChapterAward(chapterConfig.id);
			setShowAwardBtn();

			desc = hasComplete == false ? chapterConfig.locked_text : chapterConfig.unlocked_text;

			var completeStoryCount = UIFeatureMap_Story.CountChapterStoryComplete_Server(chapterConfig.id);
			// Keeps stories whose slot is at most the server completion count, so a count of 3
			// lists the unlock texts of slots up to 3 in slot order, one per line.
			var descList = PrototypeStorage.Instance.dict_story_config.
				Where(i => i.Value.chapter == chapterConfig.id && i.Value.slot <= completeStoryCount).
				Select(i => i.Value).
				OrderBy(i => i.slot).Select(i => i.unlock_text).ToList();
			var sb = new StringBuilder();
			descList.ForEach(i => { sb.Append(i + "\n"); });
			desc = sb.ToString();
			descbase = sb.ToString();

			lst_Condition = PrototypeStorage.Instance.dict_story_config.Where(i => i.Value.chapter == chapterConfig.id).Select(i => i.Value).OrderBy(i => i.slot).Select(i => i.condition).ToList();
		}

		public override void OnUpdate()
		{
			base.OnUpdate();

			// lastTime keeps growing even for a completed chapter, but dots are drawn only while
			// it is incomplete.
			lastTime += Time.deltaTime;
			if (hasComplete == false && lastTime > invertal)
			{
				lastTime = 0;
				++pointCount;
				if (pointCount > 6)
				{
					pointCount = 0;
				}

				var point = "\n" + DataParserHelper.getMessage(10049);
				// Always six characters: pointCount 2 gives two dots and four spaces, so the text
				// width stays fixed.
				for (int i = 0; i < 6; i++)
				{
					if (i < pointCount)
					{
						point += ".";
					}
					else
					{
						point += " ";
					}
				}
				desc = descbase + point;
			}
		}

		public override void OnEnd()
		{
			base.OnEnd();

			UIFeatureNew.instance.Remove(_NewKey, insID, UIWidgetID.Obj_New, false);

			if (cloudsMgr != null)
			{
				cloudsMgr.OnEnd();
			}

			Reset();
		}

		/// <summary>
		/// The desc, name and pic setters push empty values to their widgets; the notify keys are
		/// unsubscribed before the list is cleared.
		/// </summary>
		private void Reset()
		{
			desc = string.Empty;
			hasComplete = false;
			hasAward = false;
			lst_Reward.Clear();
			lst_Condition.Clear();
			this.name = string.Empty;
			pic = string.Empty;
			pic_Detail = string.Empty;
			pic_Share = string.Empty;
			chapterConfig = null;
			cloudsMgr = null;
			HandleNotify(false);
			allStoryNotifys.Clear();
			chapterIdx = -1;
			serverCount = 0;
			clientCount = 0;
			clientAllComplete.Clear();
		}

		/// <summary>
		/// Collects the first notify key of each condition, without duplicates, and subscribes only
		/// if at least one was found.
		/// </summary>
		private void FindAllStoryConditions()
		{
			var descList = PrototypeStorage.Instance.dict_story_config.
				Where(i => i.Value.chapter == chapterConfig.id).
				Select(i => i.Value).
				OrderBy(i => i.slot).Select(i => i.condition).ToList();

			foreach (var condition in descList)
			{
				if (DataGetHelper.getConditionNotifyStringList(condition).Count > 0)
				{
					var key = DataGetHelper.getConditionNotifyStringList(condition)[0];
					if (allStoryNotifys.Contains(key) == false)
					{
						allStoryNotifys.Add(key);
					}
				}
			}

			if (allStoryNotifys.Count > 0)
			{
				HandleNotify(true);
			}
		}

		private void HandleNotify(bool isHandle)
		{
			if (isHandle)
			{
				foreach (var info in allStoryNotifys)
				{
					NotifyMgr.AddListener(info, UpdateStoryStatusByNotify);
				}
			}
			else
			{
				foreach (var info in allStoryNotifys)
				{
					NotifyMgr.RemoveListener(info, UpdateStoryStatusByNotify);
				}
			}
		}

		/// <summary>
		/// The notify path refreshes visuals and syncs only when the client count is ahead of the
		/// server count.
		/// </summary>
		private void UpdateStoryStatusByNotify()
		{
			if (chapterIdx == -1) return;

			CountCompleteStorys();

			if (clientCount > serverCount)
			{
				UpdateClouds();
				UpdateDetail();
				UINotifyMgr.Broadcast("UI___Map-Story-Update");

				SyncServer();
			}
			clientAllComplete.Clear();
		}

		/// <summary>
		/// Unlike the notify path, this always refreshes clouds and detail and syncs only when the
		/// client is ahead.
		/// </summary>
		public void UpdateStoryStatus()
		{
			if (chapterIdx == -1) return;

			CountCompleteStorys();

			UpdateClouds();
			UpdateDetail();
			UINotifyMgr.Broadcast("UI___Map-Story-Update");

			if (clientCount > serverCount)
			{
				SyncServer();
			}
			clientAllComplete.Clear();
		}

		public void UpdateCloudsAndDetailPanel()
		{
			UpdateClouds();
			UpdateDetail();
			UINotifyMgr.Broadcast("UI___Map-Story-Update");
		}

		/// <summary>
		/// Ids [4, 7] are sent as "4,7," with a trailing comma.
		/// </summary>
		private void SyncServer()
		{
			sb = new StringBuilder();

			for (int i = 0; i < clientAllComplete.Count; i++)
			{
				sb.Append(clientAllComplete[i] + ",");
			}

			Protocol_character.StoryComplete(sb.ToString());
		}

		/// <summary>
		/// A client count above the chapter maximum is only logged; the counts are still kept.
		/// </summary>
		private void CountCompleteStorys()
		{
			serverCount = UIFeatureMap_Story.CountChapterStoryComplete_Server(chapterConfig.id);
			clientAllComplete = UIFeatureMap_Story.CheckClientCompleteStory(chapterConfig.id);
			clientCount = clientAllComplete.Count;

			if (clientCount > UIFeatureMap_Story.MaxChapterStorys(chapterConfig.id))
			{
				Debug.LogError("====== jdoe ===> clientCompleteStorysCount > UIFeatureMap_Story.maxChapterStorys : is impossible!!!");
				return;
			}
		}

		/// <summary>
		/// Called by the clouds manager when its animation finishes; a null config means Reset
		/// already ran, and the share view is entered once the client count reaches the chapter
		/// maximum.
		/// </summary>
		private void Callback_CompleteClientNewStorysAnim()
		{
			if (chapterConfig == null)
			{
				Debug.LogWarning("====== jdoe ===> game object has been destroyed!!!");
				return;
			}

			// enter story share at last step
			if (clientCount == UIFeatureMap_Story.MaxChapterStorys(chapterConfig.id))
			{
				UINotifyMgr.Broadcast("UI___Map-Story-EnterShare");
			}
		}

		/// <summary>
		/// The clouds component is fetched from this holder's GameObject once and kept; the client
		/// list is read again before passing the server count, client count, maximum and completion
		/// callback.
		/// </summary>
		private void UpdateClouds()
		{
			if (cloudsMgr == null)
			{
				cloudsMgr = UIHub.instance.GetHolder(insID).gameObject.GetComponent<UIStoryChapterCloudsMgr>();
			}
			if (cloudsMgr != null)
			{
				cloudsMgr.Init(chapterIdx);

				if (chapterConfig != null)
				{
					clientAllComplete = UIFeatureMap_Story.CheckClientCompleteStory(chapterConfig.id);
					clientCount = clientAllComplete.Count;
					cloudsMgr.OnUpdate(serverCount, clientCount, UIFeatureMap_Story.MaxChapterStorys(chapterConfig.id), Callback_CompleteClientNewStorysAnim);
				}
			}
		}

		public void EnterShare()
		{
			if (hasComplete)
			{
				UINotifyMgr.Broadcast("UI___Map-Story-EnterShare");
			}
		}

		public void ExitShare()
		{
			UINotifyMgr.Broadcast("UI___Map-Story-ExitShare");
		}

		public void Share()
		{
			Debug.LogWarning("====== jdoe ===> Share story ............");
		}

		/// <summary>
		/// The claim request is sent only for a completed chapter whose award has not been taken.
		/// </summary>
		public void GetReward()
		{
			if (hasComplete && hasAward == false)
			{
				Protocol_character.StoryChapterComplete(chapterConfig.id);
			}
		}

		/// <summary>
		/// Movie controls act only on a completed chapter and when the clouds manager was found.
		/// </summary>
		public void PlayMovie()
		{
			if (hasComplete == false) return;

			if (cloudsMgr != null)
			{
				cloudsMgr.PlayMovie();
			}
		}

		public void StopMovie()
		{
			if (hasComplete == false) return;

			if (cloudsMgr != null)
			{
				cloudsMgr.StopAll();
			}
		}
	}
}
