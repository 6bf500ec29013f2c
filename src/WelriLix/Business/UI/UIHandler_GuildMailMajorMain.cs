/*
 * Routes UI callbacks for the guild, mail, gift-pack, main-menu, sharing and arena item panels to
 * per-panel binder objects held by UIHub. For each panel type, a method marked UIBinderAtt builds
 * a binder from an instance ID. An Events4NotifyAtt(true)/(false) pair registers handlers with
 * UINotifyMgr and removes them, and UIActionAtt methods, numbered per panel, forward button and
 * input events. Action handlers unpack a params object array, take the binder's instance ID from
 * one slot, fetch that binder with GetBinder and call one method on it. Notification handlers that
 * receive an int code act only when it is 0, and then update every open binder of the panel
 * through GetBinders.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
    public sealed partial class UIHandler
    {
        #region UIPanelType.GuildLeader_ApplyMember

        /// <summary>
        /// Handles an int result code for the apply-member panel. Only a code of 0 makes each open
        /// GuildLeader_ApplyMember binder call ReAgreeAndRefuse. Any other code leaves all such
        /// panels unchanged.
        /// </summary>
        void ComAcceptRefresh(int error_code) {

            if (error_code == 0)
            {
                UIHub.instance.GetBinders<UIBinderGuildLeader_ApplyMember>(UIPanelType.GuildLeader_ApplyMember).ForEach((i) =>
                {
                    i.ReAgreeAndRefuse();
                });
            }

        }

        /// <summary>
        /// 公会申请消息页
        /// 关闭
        /// </summary>
        /// <param name="arr"></param>
        [UIActionAtt(1, UIPanelType.GuildLeader_ApplyMember)]
		public void Close_GuildMemberApply(params object[] arr)
		{
            // Plain button actions on this panel carry the binder's instance ID in arr[0]. It must
            // be a boxed int, because an unboxing cast throws InvalidCastException for any other
            // boxed type, a boxed long included.
            UIHub.instance.GetBinder<UIBinderGuildLeader_ApplyMember>((int)arr[0]).OnBtnClose();
		}

		/// <summary>
		/// 公会申请消息页
		/// 全部拒绝
		/// </summary>
		/// <param name="arr"></param>
		[UIActionAtt(3, UIPanelType.GuildLeader_ApplyMember)]
		public void Create_GuildMemberApply(params object[] arr)
		{
            UIHub.instance.GetBinder<UIBinderGuildLeader_ApplyMember>((int)arr[0]).Refuse();
		}

		/// <summary>
		/// 公会申请消息页
		/// 全部同意
		/// </summary>
		/// <param name="arr"></param>
		[UIActionAtt(4, UIPanelType.GuildLeader_ApplyMember)]
		public void Recommend_GuildMemberApply(params object[] arr)
		{
            UIHub.instance.GetBinder<UIBinderGuildLeader_ApplyMember>((int)arr[0]).Agree();
		}


        /// <summary>
        /// 申请消息页
        /// 全选
        /// </summary>
        /// <param name="arr"></param>
        [UIActionAtt(5, UIPanelType.GuildLeader_ApplyMember)]
        public void SelectAll_GuildMemberApply(params object[] arr)
		{
            // Unlike the button actions above, select-all reads the instance ID from arr[1].
            // arr[0] is not read here.
            UIHub.instance.GetBinder<UIBinderGuildLeader_ApplyMember>((int)arr[1]).SelectAll();
		}

        /// <summary>
        /// 申请消息列表
        /// 排序--等级
        /// </summary>
        /// <param name="arr"></param>
        [UIActionAtt(6, UIPanelType.GuildLeader_ApplyMember)]
        public void OrderLv_GuildMemberApply(params object[] arr)
		{
            // Sort actions pass a bool in arr[0], which goes straight to OrderByLv as its
            // argument, and the instance ID in arr[1]. Swapping the two slots would make both
            // casts throw.
            UIHub.instance.GetBinder<UIBinderGuildLeader_ApplyMember>((int)arr[1]).OrderByLv((bool)arr[0]);
		}


        /// <summary>
        /// 申请消息页 
        /// 排序--转生等级
        /// </summary>
        /// <param name="arr"></param>
        [UIActionAtt(7, UIPanelType.GuildLeader_ApplyMember)]
        public void OrderRebirth_GuildMemberApply(params object[] arr)
		{
            // Same slot layout as the level sort: the bool in arr[0] is handed to OrderByRebirth,
            // and the instance ID comes from arr[1].
            UIHub.instance.GetBinder<UIBinderGuildLeader_ApplyMember>((int)arr[1]).OrderByRebirth((bool)arr[0]);
		}


        /// <summary>
        /// 排序--战斗力
        /// </summary>
        /// <param name="arr"></param>
        [UIActionAtt(8, UIPanelType.GuildLeader_ApplyMember)]
        public void OrderPower_GuildMemberApply(params object[] arr)
		{
            // Power sort follows the same layout: arr[0] is the bool for OrderByPower, and arr[1]
            // is the instance ID.
            UIHub.instance.GetBinder<UIBinderGuildLeader_ApplyMember>((int)arr[1]).OrderByPower((bool)arr[0]);
		}
		#endregion

		#region UIPanelType.GuildLeader_EditIcon
		/// <summary>
		///  获取操纵UI的对象 （公会 - 编辑图标）
		/// </summary>
		/// <returns></returns>
		/// <param name="instanceID"></param>
		[UIBinderAtt(UIPanelType.GuildLeader_EditIcon)]
		public UIBinder GetUIData4GuildLeader_EditIcon(int instanceID)
		{
			// Builds a new edit-icon binder for the given instance ID, passing the fixed number
			// 1821 ahead of it. Every factory in this class has this shape, each with its own
			// number.
			return new UIBinderGuildLeader_EditIcon(1821, instanceID);
		}

		/// <summary>
		/// The true argument marks this method as the registration half, and the false argument
		/// below marks the removal half. Both name ComRefresh_GuildLeader_EditIcon, so the same
		/// delegate is added and removed.
		/// </summary>
		[Events4NotifyAtt(true)]
		public void AddNotifyEvts_GuildLeader_EditIcon()
		{
			UINotifyMgr.Register<int>(ComRefresh_GuildLeader_EditIcon, "Server_GuildChangeIcon");
		}

		[Events4NotifyAtt(false)]
		public void RemoveNotifyEvts_GuildLeader_EditIcon()
		{
			UINotifyMgr.Remove<int>(ComRefresh_GuildLeader_EditIcon);
		}

		/// <summary>
		/// On code 0 the icon editor is closed first. Then each open guild-info item whose
		/// GetGuildID equals my_guild_info.id takes the icon currently stored in my_guild_info. For
		/// example, with items for guilds 7 and 9 and my guild id 9, only the second item's icon
		/// changes. Items for other guilds keep their icon.
		/// </summary>
		void ComRefresh_GuildLeader_EditIcon(int error_code)
		{
			if (error_code == 0)
			{
				UIHub.instance.CloseUI(UIPanelType.GuildLeader_EditIcon);
                List<UIBinderItemGuildInfo> bs = UIHub.instance.GetBinders<UIBinderItemGuildInfo>(UIPanelType.ItemGuildInfo);
                bs.ForEach((i) =>
				{
					if (i.GetGuildID() == DataStorage.Instance.my_guild_info.id)
					{
						i.SetIcon(DataStorage.Instance.my_guild_info.icon);
					}
				});
			}
		}


		/// <summary>
		/// 公会修改图标页
		/// 关闭
		/// </summary>
		/// <param name="arr"></param>
		[UIActionAtt(1, UIPanelType.GuildLeader_EditIcon)]
		public void Close_GuildLeader_EditIcon(params object[] arr)
		{
			UIHub.instance.GetBinder<UIBinderGuildLeader_EditIcon>((int)arr[0]).OnBtnClose();
		}


		/// <summary>
		/// 公会修改图标页
		/// 保存修改
		/// </summary>
		/// <param name="arr"></param>
		[UIActionAtt(2, UIPanelType.GuildLeader_EditIcon)]
		public void Recommended_GuildLeader_EditIcon(params object[] arr)
		{
			// This action does not close the panel itself. The close shown here happens in
			// ComRefresh_GuildLeader_EditIcon when Server_GuildChangeIcon reports 0.
			UIHub.instance.GetBinder<UIBinderGuildLeader_EditIcon>((int)arr[0]).ConfirmSelect();
        }
        #endregion

        #region UIPanelType.GuildLeader_EditNotice

        /// <summary>
        /// 公会编辑公告
        /// 获取数据
        /// </summary>
        /// <param name="instanceID"></param>
        /// <returns></returns>
		[UIBinderAtt(UIPanelType.GuildLeader_EditNotice)]
		public UIBinder GetUIData4ItemGuildMain_notice(int instanceID)
		{
			// Creates the notice-editor binder with the fixed number 1820, whatever the method
			// name says about ItemGuildMain.
			return new UIBinderGuildLeader_EditNotice(1820, instanceID);
		}

		[Events4NotifyAtt(true)]
		public void AddNotifyEvts_ItemGuildMain_notice()
		{
			UINotifyMgr.Register<int>(ComRefreshNotice, "Server_GuildChangeNotice");
		}

		[Events4NotifyAtt(false)]
		public void RemoveNotifyEvts_ItemGuildMain_notice()
		{
			UINotifyMgr.Remove<int>(ComRefreshNotice);
		}

		/// <summary>
		/// On code 0 the notice editor closes and Protocol_guild.GuildMemberGetList is called. In
		/// this class, ComRefreshGuild is the handler registered for Server_GuildMemberGetList, and
		/// it calls UpdateGuildInfo on open GuildMain binders.
		/// </summary>
		void ComRefreshNotice(int error_code)
		{
			if (error_code == 0)
			{
                UIHub.instance.CloseUI(UIPanelType.GuildLeader_EditNotice);
                Protocol_guild.GuildMemberGetList();
			}
		}

		[UIActionAtt(1, UIPanelType.GuildLeader_EditNotice)]
		public void Close_GuildLeader_EditNotice(params object[]arr)
		{
			// Closes by passing arr[0] as an int straight to UIHub.CloseUI, instead of fetching a
			// binder and calling OnBtnClose as the other close actions do.
			UIHub.instance.CloseUI((int)arr[0]);
		}


		/// <summary>
		/// 点击保存
		/// </summary>
		/// <param name="arr"></param>
		[UIActionAtt(2, UIPanelType.GuildLeader_EditNotice)]
		public void ConfirmEdit_GuildLeader_EditNotice(params object[]arr)
		{
			// This handler does not close the editor itself. ComRefreshNotice closes it once
			// Server_GuildChangeNotice reports 0.
			UIHub.instance.GetBinder<UIBinderGuildLeader_EditNotice>((int)arr[0]).KeepNotice();
        }


		/// <summary>
		/// Input-field layout: arr[0] is the text, read through ToString so it must not be null,
		/// arr[1] is an Ipt_EvtTyp, and arr[2] is the instance ID. EndEdit goes to Notice and
		/// ValueChanged to ChangeNotice. Any other event type does nothing.
		/// </summary>
		[UIActionAtt(3, UIPanelType.GuildLeader_EditNotice)]
		public void ConfirmNotice_GuildLeader_EditNotice(params object[] arr)
		{
			if ((Ipt_EvtTyp)arr[1] == Ipt_EvtTyp.EndEdit)
			{
				UIHub.instance.GetBinder<UIBinderGuildLeader_EditNotice>((int)arr[2]).Notice(arr[0].ToString());
			}
			else if ((Ipt_EvtTyp)arr[1] == Ipt_EvtTyp.ValueChanged)
			{
				UIHub.instance.GetBinder<UIBinderGuildLeader_EditNotice>((int)arr[2]).ChangeNotice(arr[0].ToString());
			}
		}
        #endregion
         
        #region UIPanelType.GuildMain

        /// <summary>
        /// 公会主页
        /// 获取数据
        /// </summary>
        /// <param name="instanceID"></param>
        /// <returns></returns>
		[UIBinderAtt(UIPanelType.GuildMain)]
		public UIBinder GetUIData4GuildMain(int instanceID)
		{
			// Builds the guild main-page binder with the fixed number 1811.
			return new UIBinderGuildMain(1811, instanceID);
		}

		/// <summary>
		/// Listens to two events. Server_GuildMemberGetList delivers an int code to
		/// ComRefreshGuild. Storage_my_guild_info carries no payload and goes to RefreshGuildInfo
		/// through the non-generic Register.
		/// </summary>
		[Events4NotifyAtt(true)]
		public void AddNotifyEvts_GuildMain()
		{
			UINotifyMgr.Register<int>(ComRefreshGuild, "Server_GuildMemberGetList");
			UINotifyMgr.Register(RefreshGuildInfo, "Storage_my_guild_info");
		}

		[Events4NotifyAtt(false)]
		public void RemoveNotifyEvts_GuildMain()
		{
			UINotifyMgr.Remove<int>(ComRefreshGuild);
		}

		/// <summary>
		/// Only code 0 reruns UpdateGuildInfo on every open GuildMain binder. Other codes leave the
		/// page as it is.
		/// </summary>
		void ComRefreshGuild(int error_code)
		{
			if (error_code == 0)
			{
				UIHub.instance.GetBinders<UIBinderGuildMain>(UIPanelType.GuildMain).ForEach((i) =>
				{
					i.UpdateGuildInfo();
				});
			}
		}

		/// <summary>
		/// Has no result code, so it runs on every Storage_my_guild_info notification. It refreshes
		/// all open guild-info items first, then all open GuildMain binders.
		/// </summary>
		void RefreshGuildInfo()
		{
            UIHub.instance.GetBinders<UIBinderItemGuildInfo>(UIPanelType.ItemGuildInfo).ForEach((i) =>
			{
				i.RefreshGuildInfo();
			});

			UIHub.instance.GetBinders<UIBinderGuildMain>(UIPanelType.GuildMain).ForEach((i) =>
			{
				i.UpdateGuildInfo();
			});
		}

		/// <summary>
		/// 公会主页
		/// 退出
		/// </summary>
		/// <param name="arr"></param>
		[UIActionAtt(1, UIPanelType.GuildMain)]
		public void Close_GuildMain(params object[] arr)
		{
			UIHub.instance.GetBinder<UIBinderGuildMain>((int)arr[0]).OnBtnClose();
		}

		[UIActionAtt(2, UIPanelType.GuildMain)]
		public void GuildLeaguer_GuildMain(params object[] arr)
		{
			// Opens the member panel by panel type through LoadUI. arr is never read, so no
			// instance ID is needed.
			UIHub.instance.LoadUI(UIPanelType.GuildInfo_MemberMain);
		}

		[UIActionAtt(3, UIPanelType.GuildMain)]
		public void GuildRank_GuildMain(params object[] arr)
		{
			// Opens the rank panel the same way, also ignoring arr.
			UIHub.instance.LoadUI(UIPanelType.GuildInfo_RankMain);
		}

        /// <summary>
        /// 选择公会功能
        /// </summary>
        /// <param name="arr">
        /// arr[0] ：int 功能序号
        /// arr[1] ：int UIBinderGuildMain的实例ID
        /// </param>
        [UIActionAtt(4, UIPanelType.GuildMain)]
        public void GroupFunc_GuildMain(params object[] arr)
		{
			// For example, arr = {2, 15} calls SelectFunc(2) on the GuildMain binder whose
			// instance ID is 15.
			UIHub.instance.GetBinder<UIBinderGuildMain>((int)arr[1]).SelectFunc((int)arr[0]);
		}

		#endregion
		#region UIPanelType.GuildNo_Create
		/// <summary>
		/// 未加入公会
		/// 创建联盟
		/// 获取数据
		/// </summary>
		/// <param name="instanceID"></param>
		/// <returns></returns>
		[UIBinderAtt(UIPanelType.GuildNo_Create)]
		public UIBinder GetUIData4GuildListSon(int instanceID)
		{
			// Builds the guild-creation binder with the fixed number 1802, whatever the method
			// name says.
			return new UIBinderGuildNo_Create(1802, instanceID);
		}

		[Events4NotifyAtt(true)]
		public void AddNotifyEvts_GuildNo_Create()
		{
			UINotifyMgr.Register<int>(ReCreate_GuildNo_Create, "Server_GuildCreate");
		}

		[Events4NotifyAtt(false)]
		public void RemoveNotifyEvts_GuildNo_Create()
		{
			UINotifyMgr.Remove<int>(ReCreate_GuildNo_Create);
		}

		/// <summary>
		/// On code 0 from Server_GuildCreate, every open creation panel calls ReCreate. A non-zero
		/// code changes nothing here.
		/// </summary>
		void ReCreate_GuildNo_Create(int error_code)
		{
			if (error_code == 0)
			{
				UIHub.instance.GetBinders<UIBinderGuildNo_Create>(UIPanelType.GuildNo_Create).ForEach((i) =>
				{
					i.ReCreate();
				});
			}
		}

		[UIActionAtt(1, UIPanelType.GuildNo_Create)]
		public void Close_GuildNo_Create(params object[] arr)
		{
			UIHub.instance.GetBinder<UIBinderGuildNo_Create>((int)arr[0]).OnBtnClose();
		}

		/// <summary>
		/// 未加入公会
		/// 创建联盟
		/// 输入公会名字
		/// </summary>
		/// <param name="arr"></param>
		[UIActionAtt(2, UIPanelType.GuildNo_Create)]
		public void InputField_GuildNo_Create(params object[] arr)
		{
			// Same input layout as the notice field: text in arr[0], event type in arr[1],
			// instance ID in arr[2]. EndEdit goes to EndIpt, ValueChanged to UpdateIpt, and any
			// other type is ignored.
			if ((Ipt_EvtTyp)arr[1] == Ipt_EvtTyp.EndEdit)
			{
				UIHub.instance.GetBinder<UIBinderGuildNo_Create>((int)arr[2]).EndIpt(arr[0].ToString());
			}
			else if ((Ipt_EvtTyp)arr[1] == Ipt_EvtTyp.ValueChanged)
			{
				UIHub.instance.GetBinder<UIBinderGuildNo_Create>((int)arr[2]).UpdateIpt(arr[0].ToString());
			}
		}


		/// <summary>
		/// 创建公会
		/// </summary>
		/// <param name="arr"></param>
		[UIActionAtt(3, UIPanelType.GuildNo_Create)]
		public void Create_GuildNo_Create(params object[] arr)
		{
			// ConfirmCreate is the only step here. The result handler registered for
			// Server_GuildCreate is ReCreate_GuildNo_Create.
			UIHub.instance.GetBinder<UIBinderGuildNo_Create>((int)arr[0]).ConfirmCreate();
		}

		#endregion
		#region UIPanelType.GuildNo_Main

		/// <summary>
		/// 公会没有加入任何公会
		/// 获取数据
		/// </summary>
		/// <param name="instanceID"></param>
		/// <returns></returns>
        [UIBinderAtt(UIPanelType.GuildNo_Main)]
        public UIBinder GetUIData4_GuildNo_Main(int instanceID)
        {
            // Builds the no-guild main-page binder with the fixed number 1801.
            return new UIBinderGuildNo_Main(1801, instanceID);
        }

		/// <summary>
		/// Server_GuildGetList is registered here and again by the GuildNo_Recommend panel, each
		/// with its own handler method.
		/// </summary>
		[Events4NotifyAtt(true)]
		public void AddNotifyEvtsGuildNo_Main()
		{
			UINotifyMgr.Register<int>(GuildSearch_GuildNo_Main, "Server_GuildSearch");
			UINotifyMgr.Register<int>(GuildDetail_GuildNo_Main, "Server_GuildGetList");
		}

		[Events4NotifyAtt(false)]
		public void RemoveNotifyEvtsGuildNo_Main()
		{
			UINotifyMgr.Remove<int>(GuildSearch_GuildNo_Main);
			UINotifyMgr.Remove<int>(GuildDetail_GuildNo_Main);
		}

		/// <summary>
		/// On code 0, every open no-guild page calls SuccSearch.
		/// </summary>
		void GuildSearch_GuildNo_Main(int errcode)
		{
			if (errcode == 0)
			{
				UIHub.instance.GetBinders<UIBinderGuildNo_Main>(UIPanelType.GuildNo_Main).ForEach((i) =>
				{
					i.SuccSearch();
				});
			}
		}

		/// <summary>
		/// On code 0 from Server_GuildGetList, every open no-guild page calls UpdateGuilds.
		/// </summary>
		void GuildDetail_GuildNo_Main(int error_code)
		{
			if (error_code == 0)
			{
				UIHub.instance.GetBinders<UIBinderGuildNo_Main>(UIPanelType.GuildNo_Main).ForEach((i) =>
				{
					i.UpdateGuilds();
				});
			}
		}

		[UIActionAtt(1, UIPanelType.GuildNo_Main)]
		public void CloseGuildNo_Main(params object[] arr)
		{
			UIHub.instance.GetBinder<UIBinderGuildNo_Main>((int)arr[0]).OnBtnClose();
		}

		/// <summary>
		/// 输入搜索的公会
		/// </summary>
		/// <param name="arr"></param>
		[UIActionAtt(5, UIPanelType.GuildNo_Main)]
		public void IptSearch_GuildNo_Main(params object[] arr)
		{
			// Search box uses the shared input layout: text in arr[0], Ipt_EvtTyp in arr[1],
			// instance ID in arr[2]. Its action number is 5, even though it sits before actions 2
			// to 4.
			if ((Ipt_EvtTyp)arr[1] == Ipt_EvtTyp.EndEdit)
			{
				UIHub.instance.GetBinder<UIBinderGuildNo_Main>((int)arr[2]).EndIpt(arr[0].ToString());
			}
			else if ((Ipt_EvtTyp)arr[1] == Ipt_EvtTyp.ValueChanged)
			{
				UIHub.instance.GetBinder<UIBinderGuildNo_Main>((int)arr[2]).UpdateIpt(arr[0].ToString());
			}
		}

		[UIActionAtt(2, UIPanelType.GuildNo_Main)]
		public void Search_GuildNo_Main(params object[] arr)
		{
			// The handler registered above for Server_GuildSearch is GuildSearch_GuildNo_Main.
			UIHub.instance.GetBinder<UIBinderGuildNo_Main>((int)arr[0]).ConfirmSearch();
		}

		[UIActionAtt(3, UIPanelType.GuildNo_Main)]
		public void Create_GuildNo_Main(params object[] arr)
		{
			// Opens the creation panel by type. arr is not read.
			UIHub.instance.LoadUI(UIPanelType.GuildNo_Create);
		}

		[UIActionAtt(4, UIPanelType.GuildNo_Main)]
		public void Recommend_GuildNo_Main(params object[] arr)
		{
			// Opens the recommendation panel by type. arr is not read.
			UIHub.instance.LoadUI(UIPanelType.GuildNo_Recommend);
		}





		#endregion
		#region UIPanelType.GuildNo_Recommend
		/// <summary>
		/// 公会
		/// 推荐列表
		/// 获取数据
		/// </summary>
		/// <param name="instanceID"></param>
		/// <returns></returns>
		[UIBinderAtt(UIPanelType.GuildNo_Recommend)]
		public UIBinder GetUIData4GuildRecommended(int instanceID)
		{
			// Builds the recommendation-list binder with the fixed number 1803.
			return new UIBinderGuildNo_Recommend(1803, instanceID);
		}

		[Events4NotifyAtt(true)]
		public void AddNotifyEvts_GuildRecommended()
		{
			UINotifyMgr.Register<int>(GuildGetList_GuildRecommended, "Server_GuildGetList");
		}

		[Events4NotifyAtt(false)]
		public void RemoveNotifyEvts_GuildRecommended()
		{
			UINotifyMgr.Remove<int>(GuildGetList_GuildRecommended);
		}

		/// <summary>
		/// On code 0, every open recommendation panel calls UpdateGuildList.
		/// </summary>
		void GuildGetList_GuildRecommended(int error_code)
		{
			if (error_code == 0)
			{
				UIHub.instance.GetBinders<UIBinderGuildNo_Recommend>(UIPanelType.GuildNo_Recommend).ForEach((i) =>
				{
					i.UpdateGuildList();
				});
			}
		}

		[UIActionAtt(1, UIPanelType.GuildNo_Recommend)]
		public void Close_GuildNo_Recommend(params object[] arr)
		{
			UIHub.instance.GetBinder<UIBinderGuildNo_Recommend>((int)arr[0]).OnBtnClose();
		}

		[UIActionAtt(2, UIPanelType.GuildNo_Recommend)]
		public void Refresh_GuildNo_Recommend(params object[] arr)
		{
			// Refresh is called on the single binder named by arr[0].
			UIHub.instance.GetBinder<UIBinderGuildNo_Recommend>((int)arr[0]).Refresh();
		}
		#endregion
		#region UIPanelType.ItemMail
		/// <summary>
		/// 邮件
		/// 让子页面能跟父板进行交互
		/// 获取数据
		/// </summary>
		/// <param name="instanceID"></param>
		[UIBinderAtt(UIPanelType.ItemMail)]
		public UIBinder GetUIData4ItemMail(int instanceID)
		{
			// Builds a mail item binder with the fixed number 2102.
			return new UIBinderItemMail(2102, instanceID);
		}

		/// <summary>
		/// Registers nothing, and the removal below removes nothing. The pair still carries the
		/// true/false attributes like the panels that do listen.
		/// </summary>
		[Events4NotifyAtt(true)]
		public void AddNotifyEvts_ItemMail()
		{
		}

		[Events4NotifyAtt(false)]
		public void RemoveNotifyEvts_ItemMail()
		{
		}


		[UIActionAtt(1, UIPanelType.ItemMail)]
		public void onReceive_MailItem(params object[] arr)
		{
			// arr[0] is the instance ID of the mail item binder.
			UIHub.instance.GetBinder<UIBinderItemMail>((int)arr[0]).onReceiveMailItemClick();
		}

		[UIActionAtt(2, UIPanelType.ItemMail)]
		public void onDelete_MailItem(params object[] arr)
		{
			UIHub.instance.GetBinder<UIBinderItemMail>((int)arr[0]).onReceiveMailItemClick();
		}
		#endregion
		#region UIPanelType.ItemMailAward

		/// <summary>
		/// 邮件奖励子页面
		/// 获取数据
		/// </summary>
		/// <param name="instanceID"></param>
		/// <returns></returns>
		[UIBinderAtt(UIPanelType.ItemMailAward)]
		public UIBinder GetUIData4ItemMailAward(int instanceID)
		{
			// Builds the mail-award item binder with the fixed number 2104. Its notify pair below
			// is empty.
			return new UIBinderItemMailAward(2104, instanceID);
		}

		[Events4NotifyAtt(true)]
		public void AddNotifyEvts_ItemMailAward()
		{
		}

		[Events4NotifyAtt(false)]
		public void RemoveNotifyEvts_ItemMailAward()
		{
		}
		#endregion
		#region UIPanelType.ItemSystem
		/// <summary>
		/// 系统页面子页面
		/// 获取数据
		/// </summary>
		/// <param name="instanceID"></param>
		/// <returns></returns>
		[UIBinderAtt(UIPanelType.ItemSystem)]
		public UIBinder GetUIData4ItemSystem(int instanceID)
		{
			// Builds the system item binder with the fixed number 2103. Its notify pair below is
			// empty.
			return new UIBinderItemSystem(2103, instanceID);
		}

		[Events4NotifyAtt(true)]
		public void AddNotifyEvts_ItemSystem()
		{
		}

		[Events4NotifyAtt(false)]
		public void RemoveNotifyEvts_ItemSystem()
		{
		}

		[UIActionAtt(1, UIPanelType.ItemSystem)]
		public void onDetail_ItemSystem(params object[] arr)
		{
			// arr[0] names the system item binder that runs onDetail.
			UIHub.instance.GetBinder<UIBinderItemSystem>((int)arr[0]).onDetail();
		}
		#endregion
		#region UIPanelType.MailMain

		/// <summary>
		/// 邮件
		/// 获取数据
		/// </summary>
		/// <param name="instanceID"></param>
		/// <returns></returns>
		[UIBinderAtt(UIPanelType.MailMain)]
		public UIBinder GetUIData4MailMain(int instanceID)
		{
			// Builds the mail main-page binder with the fixed number 2101.
			return new UIBinderMailMain(2101, instanceID);
		}

		[Events4NotifyAtt(true)]
		public void AddNotifyEvts_MailMain()
		{
			// Neither mail event carries a result code, so each notification calls UpdateAllMail
			// on all open MailMain binders.
			UINotifyMgr.Register(UpdateAllMail_MailMain, "game_new_mail");
			UINotifyMgr.Register(UpdateAllMail2_MailMain, "game_new_system_mail");
		}

		[Events4NotifyAtt(false)]
		public void RemoveNotifyEvts_MailMain()
		{
			UINotifyMgr.Remove(UpdateAllMail_MailMain);
			UINotifyMgr.Remove(UpdateAllMail2_MailMain);
		}

		/// <summary>
		/// A separate method for the system-mail event gives each of the two registrations its own
		/// delegate, which Remove can then name one by one.
		/// </summary>
		void UpdateAllMail2_MailMain()
		{
			UpdateAllMail_MailMain();
		}

		void UpdateAllMail_MailMain()
		{
			UIHub.instance.GetBinders<UIBinderMailMain>(UIPanelType.MailMain).ForEach((i) =>
			{
				i.UpdateAllMail();
			});
		}

		/// <summary>
		/// 邮件界面 
		/// 背景图关闭按钮
		/// </summary>
		/// <param name="arr"></param>
		[UIActionAtt(1, UIPanelType.MailMain)]
		public void Close_MailMain(params object[] arr)
		{
			UIHub.instance.GetBinder<UIBinderMailMain>((int)arr[0]).OnBtnClose();
		}


		/// <summary>
		/// 邮件界面
		/// 	 切换页签
		/// </summary>
		/// <param name="arr">(int)arr[0]当前页签</param>
		[UIActionAtt(2, UIPanelType.MailMain)]
		public void SelectTab_MailMain(params object[] arr)
		{
			// Unlike most actions, tab selection reads no instance ID. It applies arr[0] to every
			// open MailMain binder; for example, arr[0] = 1 calls SelectTab(1) on each.
			UIHub.instance.GetBinders<UIBinderMailMain>(UIPanelType.MailMain).ForEach((i) =>
			{
				i.SelectTab((int)arr[0]);
			});
		}

		[UIActionAtt(3, UIPanelType.MailMain)]
		public void ReceiveAll_MailMain(params object[] arr)
		{
			// Receive-all also skips the instance ID and runs on every open MailMain binder.
			UIHub.instance.GetBinders<UIBinderMailMain>(UIPanelType.MailMain).ForEach((i) =>
			{
				i.ReceiveAll();
			});
		}
		#endregion




        /// <summary>
        /// 礼包
        /// </summary>
        /// <param name="instanceID"></param>
        /// <returns></returns>
        [UIBinderAtt(UIPanelType.GiftPack)]
        public UIBinder GetUIData4GiftPack(int instanceID)
        {
            // Builds the gift-pack binder with the fixed number 106.
            return new UIBinderGiftPack(106, instanceID);
        }

        /// <summary>
        /// 关闭页面
        /// </summary>
        /// <param name="arr"></param>
        [UIActionAtt(1, UIPanelType.GiftPack)]
        public void OnClose_GiftPack(params object[] arr)
        {
            UIHub.instance.GetBinder<UIBinderGiftPack>((int)arr[0]).OnBtnClose();
        }


        /// <summary>
        /// 礼包
        /// </summary>
        /// <param name="arr"></param>
        [UIActionAtt(2, UIPanelType.GiftPack)]
        public void OnGet_GiftPack(params object[] arr)
        {
            UIHub.instance.GetBinder<UIBinderGiftPack>((int)arr[0]).OnGetGiftByNumber();
        }

        [UIActionAtt(3, UIPanelType.GiftPack)]
        public void OnInputTextChanged_GiftPack(params object[] arr)
        {
            // This input action receives a plain int in arr[1] rather than an Ipt_EvtTyp. Only the
            // value 1 forwards arr[0] to SetGiftPackNumber; all other values are ignored. The hard
            // string cast passes null through but throws for any non-string.
            if ((int)arr[1] == 1)
            {
                UIHub.instance.GetBinder<UIBinderGiftPack>((int)arr[2]).SetGiftPackNumber((string)arr[0]);
            }
        }

        [UIBinderAtt(UIPanelType.ItemMajorMainMenu)]
        public UIBinder GetUIData4ItemMajorMainMenu(int instanceID)
        {
            // Builds the main-menu item binder with the fixed number 203.
            return new UIBinderItemMajorMainMenu(203, instanceID);
        }

        [UIActionAtt(1, UIPanelType.ItemMajorMainMenu)]
        public void Check_ItemMajorMainMenu(params object[] arr)
        {
            UIHub.instance.GetBinder<UIBinderItemMajorMainMenu>((int)arr[0]).CheckMainMenu();
        }

        [UIBinderAtt(UIPanelType.MajorMain)]
        public UIBinder GetUIData4MajorMain(int instanceID)
        {
            return new UIBinderMajorMain(201, instanceID);
        }

        [UIActionAtt(1, UIPanelType.MajorMain)]
        public void Sub_MajorMain(params object[] arr)
        {
            // arr[0] is the sub-menu index passed to CheckSubMenu, and arr[1] is the instance ID.
            // For example, {3, 8} calls CheckSubMenu(3) on binder 8.
            UIHub.instance.GetBinder<UIBinderMajorMain>((int)arr[1]).CheckSubMenu((int)arr[0]);
        }

        [UIActionAtt(3, UIPanelType.MajorMain)]
        public void TestStory_MajorMain(params object[] arr)
        {
            // Opens the story panel by type and ignores arr.
            UIHub.instance.LoadUI(UIPanelType.StoryMain);
        }

        [UIBinderAtt(UIPanelType.SpreadDetail)]
        public UIBinder GetUIData4SpreadDetail(int instanceID)
        {
            return new UIBinderSpreadDetail(112, instanceID);
        }

        [UIActionAtt(1, UIPanelType.SpreadDetail)]
        public void onCloseSpreadDetailDetail(params object[] arr)
        {
            UIHub.instance.GetBinder<UIBinderSpreadDetail>((int)arr[0]).OnBtnClose();
        }
        [UIActionAtt(2, UIPanelType.SpreadDetail)]
        public void onCloseSpreadDetailDetail2(params object[] arr)
        {
            // Action 2 ends in the same OnBtnClose call as action 1.
            UIHub.instance.GetBinder<UIBinderSpreadDetail>((int)arr[0]).OnBtnClose();
        }

        [UIBinderAtt(UIPanelType.SpreadShare)]
        public UIBinder GetUIData4SpreadShare(int instanceID)
        {
            // Builds the share-page binder with the fixed number 107.
            return new UIBinderSpreadShare(107, instanceID);
        }

        [UIActionAtt(1, UIPanelType.SpreadShare)]
        public void ClickCloseSpreadShare(params object[] arr)
        {
            UIHub.instance.GetBinder<UIBinderSpreadShare>((int)arr[0]).OnBtnClose();
        }

        [UIActionAtt(2, UIPanelType.SpreadShare)]
        public void ClickGetShareGift(params object[] arr)
        {
            UIHub.instance.GetBinder<UIBinderSpreadShare>((int)arr[0]).OnGetShareGiftButton();
        }

        [UIActionAtt(3, UIPanelType.SpreadShare)]
        public void ClickSavePost(params object[] arr)
        {
            UIHub.instance.GetBinder<UIBinderSpreadShare>((int)arr[0]).OnSavePostButton();
        }
        [UIActionAtt(4, UIPanelType.SpreadShare)]
        public void ClickCopyLink(params object[] arr)
        {
            UIHub.instance.GetBinder<UIBinderSpreadShare>((int)arr[0]).OnCopyLinkButton();
        }
        /// <summary>
        /// The action number comes from the attribute, not the position: action 6 is declared here
        /// before action 5.
        /// </summary>
        [UIActionAtt(6, UIPanelType.SpreadShare)]
        public void ClickSpreadDetail(params object[] arr)
        {
            UIHub.instance.GetBinder<UIBinderSpreadShare>((int)arr[0]).OnDetailButton();
        }
        [UIActionAtt(5, UIPanelType.SpreadShare)]
        public void ClickShareToFriends(params object[] arr)
        {
            UIHub.instance.GetBinder<UIBinderSpreadShare>((int)arr[0]).OnShareToFriendsButton();
        }

        [UIActionAtt(7, UIPanelType.SpreadShare)]
        public void ToggleGropChanged(params object[] arr)
        {
            // All four share toggles are cleared first, then exactly one is set from arr[0]. For
            // example, arr = {2, 40} leaves only toggleQQ true on binder 40. Each line fetches the
            // binder again by arr[1].
            UIHub.instance.GetBinder<UIBinderSpreadShare>((int)arr[1]).toggleWeixin = false;
            UIHub.instance.GetBinder<UIBinderSpreadShare>((int)arr[1]).toggleWeixinCircle = false;
            UIHub.instance.GetBinder<UIBinderSpreadShare>((int)arr[1]).toggleQQ = false;
            UIHub.instance.GetBinder<UIBinderSpreadShare>((int)arr[1]).toggleSina = false;
            // Index 0 sets toggleWeixin, 1 toggleWeixinCircle, 2 toggleQQ and 3 toggleSina. Any
            // value outside 0 to 3 leaves all four false.
            if ((int)arr[0] == 0)
            {
                UIHub.instance.GetBinder<UIBinderSpreadShare>((int)arr[1]).toggleWeixin = true;
            }
            else if ((int)arr[0] == 1)
            {
                UIHub.instance.GetBinder<UIBinderSpreadShare>((int)arr[1]).toggleWeixinCircle = true;
            }
            else if ((int)arr[0] == 2)
            {
                UIHub.instance.GetBinder<UIBinderSpreadShare>((int)arr[1]).toggleQQ = true;
            }
            else if ((int)arr[0] == 3)
            {
                UIHub.instance.GetBinder<UIBinderSpreadShare>((int)arr[1]).toggleSina = true;
            }
        }

        [UIBinderAtt(UIPanelType.ItemArenaAward)]
        public UIBinder GetUIData4ItemArenaAward(int instanceID)
        {
            // The two arena item panels have only binder factories here: no actions and no notify
            // events.
            return new UIBinderItemArenaAward(1503, instanceID);
        }
        [UIBinderAtt(UIPanelType.ItemCharaInfo_InMapArena)]
        public UIBinder GetUIData4ItemCharaInfo_InMapArena(int instanceID)
        {
            return new UIBinderItemCharaInfo_InMapArena(1502, instanceID);
        }
	}
}
