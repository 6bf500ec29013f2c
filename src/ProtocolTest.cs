/*
 * Draws a scrollable column of 160 buttons, each labelled with a class and method name, and calls
 * that static method on the matching Protocol_ class with fixed literal arguments when the button
 * is clicked. Each OnGUI call lays the buttons out top to bottom in 20-pixel rows, using
 * button_line as a running row index. The same field carries the final row count into the next
 * call, where it sizes the scrollable content, while scrollPosition carries the scroll offset from
 * one call to the next. Rows are grouped by class in this order: prototype, login, activity,
 * utility, guild, character, then gm.
 */
using UnityEngine;


/// <summary>
/// As a MonoBehaviour, this only draws anything while it is attached to an active GameObject and
/// enabled, because Unity only calls OnGUI in that state. It holds no other state than the two
/// public fields below, both of which Unity serializes because they are public.
/// </summary>
public class ProtocolTest : MonoBehaviour {

	/// <summary>
	/// Row counter with two roles. During a pass it is the index of the row being drawn, and each
	/// button's y is button_line * 20. After a pass it holds the total row count (160), which the
	/// next pass reads in BeginScrollView before resetting it. A value saved in a scene is only
	/// seen by that first BeginScrollView call and is overwritten right after.
	/// </summary>
	public int button_line=0; 
	/// <summary>
	/// Scroll offset of the view, in content pixels. It must live in a field rather than a local
	/// because each OnGUI call is separate and the offset has to survive between them. Zero means
	/// the top row is shown first.
	/// </summary>
	public Vector2 scrollPosition = Vector2.zero;

	/// <summary>
	/// Unity calls this several times per frame, once for each GUI event such as layout, repaint
	/// and mouse input, and each call rebuilds the whole list. GUI.Button returns true only during
	/// the event that completes a click on it. A click therefore runs its Protocol_ call once, even
	/// though the button is drawn many times. No call here is made on its own; every request comes
	/// from a click.
	/// </summary>
	void OnGUI () {




		// The view sits at screen x 10, y 400 and is 300 by 400 pixels. The content area is 300
		// wide and at least 1600 high, grown to fit the rows counted by the previous call (the
		// counter still holds that count here, before the reset below). The returned offset must
		// be stored back into scrollPosition; if it were not,
		// dragging the scrollbar would snap back on the next event. This call must be paired with
		// the EndScrollView call at the end of the method.
		scrollPosition = GUI.BeginScrollView(new Rect(10, 400, 300, 400), scrollPosition, new Rect(0, 0, 300, Mathf.Max(1600, button_line * 20)));



		// The reset has to come after BeginScrollView, which still needs the previous pass's
		// count. If it were moved above that call, the content height would stay at the 1600
		// minimum, which is 1600 / 20 = 80 rows. Rows 80 to 159, which are the whole character and
		// gm groups, could then never be scrolled into view.
		button_line = 0;
		// Rects inside a scroll view are in content coordinates, not screen coordinates. Row 0 is
		// therefore at content y 0, which lands at screen y 400 when scrollPosition is zero. Every
		// row is 20 high, and the 400-pixel view shows 20 rows at once.
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "prototype.GetPrototypeConfig")) {
			Protocol_prototype.GetPrototypeConfig ();
		}

		// Every row needs its own increment before its button. If one were dropped, that button
		// would get the same rect as the one above it and the two would be drawn on top of each
		// other. The final count would then also be one short.
		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "prototype.GetPrototypeStorage")) {
			// The two names are joined by '|' into one string argument. Any splitting of that
			// string happens inside Protocol_prototype, not here.
			Protocol_prototype.GetPrototypeStorage ("notice_config|activity_config");
		}

		button_line += 1;
		// The login group fills rows 2 to 10. The bracketed strings are passed exactly as written,
		// brackets included; nothing in this file replaces them.
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "login.CreateAccount")) {
			Protocol_login.CreateAccount ("[auto]", "[auto]", 0, "");
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "login.BindAccount")) {
			// The same "[account]" literal is passed by six login rows: BindAccount, LoginAccount,
			// GetCharacters, CreateCharacter, DeleteCharacter and EnterCharacter. To point the
			// panel at a different account, each of those calls has to be edited. BindAccount and
			// LoginAccount also share the "123456" literal.
			Protocol_login.BindAccount ("[account]", "123456", 1, "");
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "login.EditAccount")) {
			Protocol_login.EditAccount ("", "");
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "login.LoginAccount")) {
			Protocol_login.LoginAccount ("[account]", "123456");
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "login.GetCharacters")) {
			Protocol_login.GetCharacters ("[account]");
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "login.CreateCharacter")) {
			Protocol_login.CreateCharacter ("[account]", "[nickname]", "[avatar]", 1);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "login.DeleteCharacter")) {
			Protocol_login.DeleteCharacter ("[account]", 0);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "login.EditCharacter")) {
			Protocol_login.EditCharacter ("[nickname]", "[avatar]");
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "login.EnterCharacter")) {
			Protocol_login.EnterCharacter ("[account]", 0);
		}

		button_line += 1;
		// The activity group fills rows 11 to 15, which is content y 220 to 319. It is still
		// inside the first 20 rows, so it is visible without scrolling.
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "activity.CompleteTask")) {
			Protocol_activity.CompleteTask (1, 0);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "activity.GiftCodeExchange")) {
			Protocol_activity.GiftCodeExchange ("");
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "activity.SignIn")) {
			Protocol_activity.SignIn (0);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "activity.ShareGame")) {
			Protocol_activity.ShareGame ();
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "activity.ActivityExcute")) {
			Protocol_activity.ActivityExcute (0);
		}

		button_line += 1;
		// The utility group fills rows 16 to 44, the largest block before the guild group. Its
		// first row starts at content y 320, so scrolling is needed to reach most of it. Every
		// argument in this group is a literal fixed at compile time.
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "utility.GetAllEmail")) {
			Protocol_utility.GetAllEmail (0, 10);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "utility.OpenEmail")) {
			Protocol_utility.OpenEmail (1);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "utility.GetTopLeaderBoard")) {
			Protocol_utility.GetTopLeaderBoard (1, 0, 0);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "utility.GetMyLeaderBoard")) {
			Protocol_utility.GetMyLeaderBoard (1);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "utility.MarketRefresh")) {
			Protocol_utility.MarketRefresh (0);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "utility.MarketBuy")) {
			Protocol_utility.MarketBuy (1);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "utility.MarketChestOpen")) {
			Protocol_utility.MarketChestOpen ();
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "utility.ShopBuyIAP")) {
			Protocol_utility.ShopBuyIAP (0, "", "");
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "utility.ShopGoldExchange")) {
			Protocol_utility.ShopGoldExchange (1, 1);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "utility.ShopBuyDress")) {
			Protocol_utility.ShopBuyDress (0);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "utility.ShopOpenChest")) {
			Protocol_utility.ShopOpenChest (0);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "utility.ShopVIPExpire")) {
			Protocol_utility.ShopVIPExpire ();
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "utility.FriendApply")) {
			Protocol_utility.FriendApply (0);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "utility.FriendAccept")) {
			Protocol_utility.FriendAccept (0, 1);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "utility.FriendGetApplyList")) {
			Protocol_utility.FriendGetApplyList ();
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "utility.FriendSearch")) {
			Protocol_utility.FriendSearch ("", 1, 10);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "utility.FriendGetMyFriends")) {
			Protocol_utility.FriendGetMyFriends ();
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "utility.FriendSendGift")) {
			Protocol_utility.FriendSendGift (0, 1);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "utility.FriendReceiveGift")) {
			Protocol_utility.FriendReceiveGift (0, 0);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "utility.FriendGetPetsInfo")) {
			Protocol_utility.FriendGetPetsInfo (0);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "utility.FriendPetToSlot")) {
			Protocol_utility.FriendPetToSlot (0);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "utility.FriendDelete")) {
			// Unlike the neighbouring friend rows, which pass the integer 0, this call passes the
			// string "0", matching the string parameter of FriendDelete.
			Protocol_utility.FriendDelete ("0");
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "utility.FriendReceiveAssistIncome")) {
			Protocol_utility.FriendReceiveAssistIncome (0);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "utility.FriendReceiveBuff")) {
			Protocol_utility.FriendReceiveBuff (0);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "utility.BlockCharacter")) {
			Protocol_utility.BlockCharacter (0);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "utility.ArenaGetMatch")) {
			Protocol_utility.ArenaGetMatch ();
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "utility.ArenaBuyRuneReel")) {
			Protocol_utility.ArenaBuyRuneReel (0);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "utility.GetChatRoomsInfo")) {
			Protocol_utility.GetChatRoomsInfo ();
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "utility.GetOfflineMessage")) {
			Protocol_utility.GetOfflineMessage ();
		}

		button_line += 1;
		// The guild group fills rows 45 to 79, so its last row ends at content y 80 * 20 = 1600.
		// That is exactly the minimum content height, so on the very first OnGUI call, when
		// button_line is still 0, every row up to here can already be scrolled to.
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "guild.GuildCreate")) {
			Protocol_guild.GuildCreate ("[guild_name]", "0");
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "guild.GuildDismiss")) {
			Protocol_guild.GuildDismiss ();
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "guild.GuildJoin")) {
			Protocol_guild.GuildJoin (0);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "guild.GuildQuit")) {
			Protocol_guild.GuildQuit ();
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "guild.GuildGetList")) {
			Protocol_guild.GuildGetList (1);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "guild.GuildSearch")) {
			Protocol_guild.GuildSearch ("");
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "guild.GuildApplicationGet")) {
			Protocol_guild.GuildApplicationGet (0, 10);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "guild.GuildApplicationAccept")) {
			Protocol_guild.GuildApplicationAccept ("");
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "guild.GuildApplicationDecline")) {
			Protocol_guild.GuildApplicationDecline ("");
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "guild.GuildMemberGetList")) {
			Protocol_guild.GuildMemberGetList ();
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "guild.GuildMemberGetDetail")) {
			Protocol_guild.GuildMemberGetDetail (0);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "guild.GuildMemberPromote")) {
			Protocol_guild.GuildMemberPromote (0);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "guild.GuildMemberDemotion")) {
			Protocol_guild.GuildMemberDemotion (0);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "guild.GuildMemberKick")) {
			Protocol_guild.GuildMemberKick (0);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "guild.GuildChangeNotice")) {
			Protocol_guild.GuildChangeNotice ("");
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "guild.GuildChangeIcon")) {
			Protocol_guild.GuildChangeIcon ("");
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "guild.GuildChangeLeader")) {
			Protocol_guild.GuildChangeLeader (0);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "guild.GuildCaptureLeader")) {
			Protocol_guild.GuildCaptureLeader ();
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "guild.GuildPray")) {
			Protocol_guild.GuildPray (0);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "guild.GuildPrayLog")) {
			Protocol_guild.GuildPrayLog ();
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "guild.GuildTechGetList")) {
			Protocol_guild.GuildTechGetList ();
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "guild.GuildTechUnlock")) {
			Protocol_guild.GuildTechUnlock (0);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "guild.GuildTechUpgrade")) {
			Protocol_guild.GuildTechUpgrade (0);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "guild.GuildShopRefresh")) {
			Protocol_guild.GuildShopRefresh (0);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "guild.GuildShopBuy")) {
			Protocol_guild.GuildShopBuy (0);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "guild.GuildTrainStart")) {
			Protocol_guild.GuildTrainStart (0, 0);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "guild.GuildTrainCommit")) {
			Protocol_guild.GuildTrainCommit (0);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "guild.GuildTrainGetResultList")) {
			Protocol_guild.GuildTrainGetResultList ();
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "guild.GuildTrainGetAward")) {
			Protocol_guild.GuildTrainGetAward (0);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "guild.GuildStageDpsList")) {
			Protocol_guild.GuildStageDpsList ();
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "guild.GuildStageGetProgress")) {
			Protocol_guild.GuildStageGetProgress ();
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "guild.GuildStageGetAward")) {
			Protocol_guild.GuildStageGetAward (0);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "guild.GuildDonateGetList")) {
			Protocol_guild.GuildDonateGetList ();
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "guild.GuildDonateRequest")) {
			Protocol_guild.GuildDonateRequest (0);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "guild.GuildDonateSend")) {
			Protocol_guild.GuildDonateSend (0, 0);
		}

		button_line += 1;
		// The character group fills rows 80 to 130 and starts at content y 1600. This is the first
		// row beyond the 1600 minimum, so it can only be scrolled into view after an earlier pass
		// has left 160 in button_line.
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "character.SyncAttrib")) {
			Protocol_character.SyncAttrib (0);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "character.SyncSetting")) {
			Protocol_character.SyncSetting ("", 0, 0, 0, 0, 0);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "character.SyncStatistic")) {
			// Every argument here is -1, with the last one passed as the string "-1" because that
			// parameter is a string.
			Protocol_character.SyncStatistic (-1, -1, -1, -1, -1, "-1");
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "character.SyncSystemInfo")) {
			Protocol_character.SyncSystemInfo ("", "");
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "character.Reborn")) {
			Protocol_character.Reborn (1);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "character.ProfessionChange")) {
			Protocol_character.ProfessionChange (1);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "character.StartBattle")) {
			Protocol_character.StartBattle (1, 0, "");
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "character.EndBattle")) {
			Protocol_character.EndBattle (1, 0, 1, "", "");
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "character.QuickBattle")) {
			Protocol_character.QuickBattle ();
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "character.FarmBoss")) {
			Protocol_character.FarmBoss (0, 1);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "character.BagExpand")) {
			Protocol_character.BagExpand (1);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "character.JewelCombine")) {
			Protocol_character.JewelCombine (1);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "character.SellItem")) {
			Protocol_character.SellItem (0, 0);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "character.EquipDressWear")) {
			Protocol_character.EquipDressWear (1, 1);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "character.EquipSlotWear")) {
			Protocol_character.EquipSlotWear (1, 0);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "character.EquipSlotLevelup")) {
			Protocol_character.EquipSlotLevelup (1, 1);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "character.EquipSlotUpgrade")) {
			Protocol_character.EquipSlotUpgrade (1);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "character.EquipSlotAddJewelSlot")) {
			Protocol_character.EquipSlotAddJewelSlot (1);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "character.EquipSlotUseJewel")) {
			Protocol_character.EquipSlotUseJewel (1, 1, 1);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "character.EquipSlotRemoveJewel")) {
			Protocol_character.EquipSlotRemoveJewel (1, 1);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "character.EquipSlotRemoveJewelPrototype")) {
			Protocol_character.EquipSlotRemoveJewelPrototype (1);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "character.EquipSlotUseEnchant")) {
			Protocol_character.EquipSlotUseEnchant (1, 1, 1);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "character.MeltingEquipment")) {
			Protocol_character.MeltingEquipment (0, 0, 0, 0, 0, 0);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "character.RefreshMeltingShop")) {
			Protocol_character.RefreshMeltingShop (1);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "character.BuyMeltingShop")) {
			Protocol_character.BuyMeltingShop (0);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "character.UpdateSkillSlot")) {
			Protocol_character.UpdateSkillSlot (0, 0, 0, 0, 0, 0);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "character.LearnSkill")) {
			Protocol_character.LearnSkill (1, 1);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "character.SkillAddRune")) {
			Protocol_character.SkillAddRune (1, 1, 1);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "character.UnlockRune")) {
			Protocol_character.UnlockRune (1);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "character.GetFriendsList")) {
			Protocol_character.GetFriendsList ();
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "character.GetCharacterDetail")) {
			Protocol_character.GetCharacterDetail (0);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "character.BuyDailyLimit")) {
			// One of the few rows whose first argument is a non-trivial literal, 1001. It is
			// passed unchanged, with the second argument 1.
			Protocol_character.BuyDailyLimit (1001, 1);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "character.PetGetInfo")) {
			Protocol_character.PetGetInfo ();
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "character.PetToSlot")) {
			Protocol_character.PetToSlot (0, 0);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "character.PetFeed")) {
			Protocol_character.PetFeed (0, 0, 1);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "character.PetCombine")) {
			Protocol_character.PetCombine (0);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "character.PetReroll")) {
			Protocol_character.PetReroll (0, 0, 0);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "character.PetAddStar")) {
			Protocol_character.PetAddStar (0);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "character.PetAwake")) {
			Protocol_character.PetAwake (0);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "character.PetAdventureRefresh")) {
			Protocol_character.PetAdventureRefresh (0);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "character.PetAdventureStart")) {
			Protocol_character.PetAdventureStart (0, 0, 0, 0, 0);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "character.PetAdventureCommit")) {
			Protocol_character.PetAdventureCommit (0, 0);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "character.GuideComplete")) {
			Protocol_character.GuideComplete (0);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "character.StoryComplete")) {
			Protocol_character.StoryComplete ("");
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "character.StoryChapterComplete")) {
			Protocol_character.StoryChapterComplete (0);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "character.CutsceneComplete")) {
			Protocol_character.CutsceneComplete (0);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "character.TipsGetList")) {
			Protocol_character.TipsGetList ();
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "character.TipsRead")) {
			// The second argument is the string "0", not the integer 0, because TipsRead takes a
			// string in that position.
			Protocol_character.TipsRead (0, "0");
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "character.FormationUnlock")) {
			Protocol_character.FormationUnlock (0);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "character.FormationDouble")) {
			Protocol_character.FormationDouble (0);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "character.UseItem")) {
			Protocol_character.UseItem (0, 1);
		}

		button_line += 1;
		// The gm group fills rows 131 to 159, which is content y 2620 to 3199, at the very bottom
		// of the content. Reaching it takes a scroll offset of about 2620 - 400 + 20 = 2240 or
		// more.
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "gm.GMJumpStage")) {
			Protocol_gm.GMJumpStage (1);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "gm.GMSetStageProgress")) {
			Protocol_gm.GMSetStageProgress (1);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "gm.GMSetLevel")) {
			Protocol_gm.GMSetLevel (1);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "gm.GMSetReborn")) {
			Protocol_gm.GMSetReborn (1);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "gm.GMAddItem")) {
			Protocol_gm.GMAddItem (1, 1);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "gm.GMResetCount")) {
			Protocol_gm.GMResetCount (0);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "gm.GMGetOfflineAward")) {
			Protocol_gm.GMGetOfflineAward (5);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "gm.GMSaveProfile")) {
			// The second argument is the string "0", matching a string parameter, while the first
			// is the integer 0.
			Protocol_gm.GMSaveProfile (0, "0");
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "gm.GMTimeForward")) {
			Protocol_gm.GMTimeForward (1, 1);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "gm.GMFinishAdventure")) {
			Protocol_gm.GMFinishAdventure (0);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "gm.GMSaveAutomationLog")) {
			Protocol_gm.GMSaveAutomationLog ("", "", "");
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "gm.GMSetEquipSlotLevel")) {
			Protocol_gm.GMSetEquipSlotLevel (0, 0, 0);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "gm.GMAskFriendRequest")) {
			Protocol_gm.GMAskFriendRequest ();
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "gm.GMAskFriendSendGift")) {
			Protocol_gm.GMAskFriendSendGift (0);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "gm.GMAskGuildApplication")) {
			Protocol_gm.GMAskGuildApplication (0);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "gm.GMAskGuildPetRequest")) {
			Protocol_gm.GMAskGuildPetRequest (0);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "gm.GMAskGuildPetDonate")) {
			Protocol_gm.GMAskGuildPetDonate (0, 0);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "gm.GMAskGuildTrainingAward")) {
			Protocol_gm.GMAskGuildTrainingAward (0);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "gm.GMGuildStageProgressAdd")) {
			Protocol_gm.GMGuildStageProgressAdd (0, 0);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "gm.GMAskGuildLeaderSleep")) {
			Protocol_gm.GMAskGuildLeaderSleep ();
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "gm.GMLadderGoNext")) {
			Protocol_gm.GMLadderGoNext ();
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "gm.GMSetBuff")) {
			Protocol_gm.GMSetBuff (0);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "gm.GMParseSaveLog")) {
			Protocol_gm.GMParseSaveLog ("");
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "gm.GMPetUpgrade")) {
			Protocol_gm.GMPetUpgrade (0, 0, 0);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "gm.GMChooseArenaOpponent")) {
			Protocol_gm.GMChooseArenaOpponent (0, 0, 0);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "gm.GMHackLogin")) {
			// Like every other row, this passes only the literal shown (here 0), and the call runs
			// only on a click.
			Protocol_gm.GMHackLogin (0);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "gm.GMCloneCharacter")) {
			Protocol_gm.GMCloneCharacter (0);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "gm.GMTaskClear")) {
			Protocol_gm.GMTaskClear (0);
		}

		button_line += 1;
		if (GUI.Button (new Rect (200, button_line * 20, 300, 20), "gm.GMRecordCharacter")) {
			Protocol_gm.GMRecordCharacter (0);
		}

		// This last increment turns the index of the final row (159) into the row count (160). The
		// next BeginScrollView then sizes the content to 160 * 20 = 3200, which reaches exactly to
		// the bottom of row 159 (3180 + 20). Without it the height would be 3180, and the last row
		// would be cut off at the bottom.
		button_line += 1;
		// Closes the BeginScrollView opened at the top of the method. Every button drawn between
		// the two calls is clipped to the 300 by 400 view and shifted by scrollPosition.
		GUI.EndScrollView ();
	}
}
