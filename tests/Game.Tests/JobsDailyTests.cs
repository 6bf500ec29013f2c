/*
 * Tests that start a game player process with a list of scripted commands (UI clicks by path,
 * frame waits, typed text, key presses, screen dumps) and then check its two outputs. run.Log
 * holds one line per server request, written as "POST /Name.php args -> code", and run.Out holds
 * the screen dumps with each element's text. Major and MajorWith bring the player from launch to
 * the lobby's Major tab, and Town adds a click on one of the lobby's feature titles. Money() is
 * read as one gold and diamonds pair per "screen" command, in order, so even indices are gold and
 * odd indices are diamonds. Gold is compared through Gained because idle income keeps arriving.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// The daily jobs (sign-in, activities, missions, market, shop, mail, gift code, settings) played from the start
/// as a person does: through the lobby's menus, against the stand-in server.
/// </summary>
public class JobsDailyTests
{
    /// <summary>From the launch to the lobby's Major tab (the server notice closed), then the given commands.</summary>
    static PlayerProcess Major(params string[] commands) => MajorWith("", commands);

    /// <summary>The same, the player started with options (e.g. "--with TestCommand").</summary>
    static PlayerProcess MajorWith(string options, params string[] commands)
    {
        // After ToLobby the notice is closed and the Major tab opened, with 30 frames after each
        // click so each panel is up before the next click; the caller's commands run only after
        // that. options goes to PlayWith unchanged.
        return PlayerProcess.PlayWith(options, PlayerProcess.ToLobby.Concat(new[]
        {
            "click UIRoot/UI_WebView/Btn_Close",
            "frames 30",
            "click UIRoot/UI_CommonBottom/Tabs_Menu/Tabs_Menu_0",
            "frames 30",
        }).Concat(commands).ToArray());
    }

    /// <summary>
    /// Counts only requests answered with code 0, so rejected ones such as "-&gt; 3101" are not
    /// counted. The protocol name is pasted into the pattern as it is, and '.' does not cross a
    /// newline, so each match stays on one log line.
    /// </summary>
    static int Requests(PlayerProcess run, string protocol)
    {
        return Regex.Matches(run.Log, "POST /" + protocol + @"\.php.* -> 0").Count;
    }

    /// <summary>The lobby's feature title (0 missions, 3 market, 6 shop, 7 mail) clicked, then the given commands.</summary>
    static PlayerProcess Town(int title, params string[] commands)
    {
        // Titles after the first are addressed by a "#" suffix one above the index. Town(0) uses
        // the bare path, Town(3) clicks "...MajorMainTitle#4" and Town(6) clicks "#7". A leading
        // "screen" records the baseline money as money[0] and money[1].
        return Major(new[] { "screen", "click UIRoot/UIHudText/root_MainTownTitle/UI_Item_MajorMainTitle" + (title == 0 ? "" : "#" + (title + 1)) + "/Btn_Check", "frames 30" }
            .Concat(commands).ToArray());
    }

    /// <summary>The gold change on the top bar, give or take the idle battle's stage gold that keeps coming in.</summary>
    static void Gained(int before, int after, int change)
    {
        // The change must be met exactly or exceeded by up to 40. For example, with before 1000,
        // change -500 and after 520, the remainder is 20 and the check passes. An after of 480
        // (too little) or 600 (extra income of 100) fails.
        Assert.InRange(after - before - change, 0, 40);
    }

    /// <summary>
    /// Opens the sign-in panel from sub tab 0 and signs. The 60 frames let the reply arrive before
    /// the next command, and several tests use this as setup before their own steps.
    /// </summary>
    static readonly string[] SignIn =
    {
        "click UIRoot/UI_MajorMain/Tabs_MenuSub/Tabs_MenuSub_0", "frames 30",
        "click UIRoot/UI_SignMain/Btn_Sign", "frames 60",
    };

    [Fact]
    public void SignInMarksTodayAndPaysTheDaysGold()
    {
        // There are two screens, one before signing and one after both buttons, so money[0..1] is
        // the baseline and money[2..3] is the result.
        var run = Major(new[] { "screen" }.Concat(SignIn).Concat(new[] { "click UIRoot/UI_SignMain/Btn_GetReWard", "frames 60", "screen" }).ToArray());

        Assert.Contains("POST /SignIn.php signin_type=1", run.Log);
        Assert.Contains("POST /SignIn.php signin_type=2", run.Log);
        Assert.Contains("Btn_Signs  \"Signed today\"", run.Out);
        Assert.Contains("Btn_Receieved  \"Received today\"", run.Out);
        // signin_config's day 1: 100 gold for the month's sign-in, 50 diamonds for the seven-day gift
        var money = run.Money();
        // This is the month's 100 gold, allowing for idle income.
        Gained(money[0], money[2], 100);
        Assert.Equal(money[1] + 50, money[3]);
    }

    [Fact]
    public void ADaySignedIsNotSignedAgainTillTheServersClockPassesTheDay()
    {
        // The second Btn_Sign click happens on the same day. The console then moves the server's
        // clock, and SignIn runs again.
        var run = MajorWith("--with TestCommand", SignIn.Concat(new[]
        {
            "click UIRoot/UI_SignMain/Btn_Sign", "frames 60", "click UIRoot/UI_SignMain/Btn_Close", "frames 10", "screen",
            "type #0 time forward 1440", "button Enter", "frames 30",
        }).Concat(SignIn).Concat(new[] { "screen" }).ToArray());

        Assert.Contains("POST /GMTimeForward.php time=1440", run.Log);
        // There are two successful sign-ins, the first and the one after the clock moved, so the
        // same-day click earned nothing.
        Assert.Equal(2, Requests(run, "SignIn"));
        // the next day pays signin_config's day 2: 20 diamonds
        var money = run.Money();
        // Indexing from the end pairs the diamonds after day one (the first screen) with those
        // after day two (the last screen).
        Assert.Equal(money[^3] + 20, money[^1]);
    }

    [Fact]
    public void AnActivityTaskDoneIsClaimed()
    {
        // Sign-in runs first, then the activity panel (sub tab 2) is opened and its listed task is
        // claimed.
        var run = Major(SignIn.Concat(new[]
        {
            "click UIRoot/UI_SignMain/Btn_Close", "frames 10", "screen",
            "click UIRoot/UI_MajorMain/Tabs_MenuSub/Tabs_MenuSub_2", "frames 30",
            "click UIRoot/UI_ActivityMain/Con_TaskMode1/Lst_Task1/UI_ItemMission_ProfUpCondition/Btn_MissionGet", "frames 60", "screen",
        }).ToArray());

        Assert.Contains("POST /CompleteTask.php task_id=11001", run.Log);
        Assert.Contains("Txt_Progress  \"1/1\"", run.Out);
        Assert.Contains("Txt_MissionGet  \"Claimed\"", run.Out);
        var money = run.Money();
        // money[1] is the diamonds after signing and money[3] those after the claim, so the task
        // pays 30.
        Assert.Equal(money[1] + 30, money[3]);
    }

    [Fact]
    public void AnActivitysCountdownRunsAfterAnotherActivitysRanOut()
    {
        // at noon: the morning rush (activity_config 6, shown first) runs out at 12:01; the newcomer week then counts down
        var run = PlayerProcess.PlayAt("2026-12-16 12:00:00", "", PlayerProcess.ToLobby.Concat(new[]
        {
            "click UIRoot/UI_WebView/Btn_Close", "frames 30", "click UIRoot/UI_CommonBottom/Tabs_Menu/Tabs_Menu_0", "frames 30",
            "click UIRoot/UI_MajorMain/Tabs_MenuSub/Tabs_MenuSub_2", "frames 1230", "screen",
            "click UIRoot/UI_ActivityMain/Lst_Activity/UI_ItemActivity#6/Btn_Selected", "frames 30", "screen",
        }).ToArray());

        // The activity that ran out shows zeros rather than a negative time.
        Assert.Contains("Txt_CoolDownTimeTaskMode2  \"0d0h0m0s\"", run.Out);
        // The pattern accepts 6d23h50m to 6d23h59m with any seconds, so the exact run time does
        // not matter.
        Assert.Matches("Txt_CoolDownTimeTaskMode1  \"6d23h5\\dm\\d+s\"", run.Out);
    }

    [Fact]
    public void TheLuckyCatIsNotFedBeyondTheDiamondsHeld()
    {
        // The cat is fed twice in a row with nothing added between the feeds.
        var run = Major(
            "click UIRoot/UI_MajorMain/Tabs_MenuSub/Tabs_MenuSub_2", "frames 30",
            "click UIRoot/UI_ActivityMain/Lst_Activity/UI_ItemActivity#5/Btn_Selected", "frames 30",
            "click UIRoot/UI_ActivityMain/Con_CatMode/Btn_ImgFunctionCatMode", "frames 60",
            "click UIRoot/UI_ActivityMain/Con_CatMode/Btn_ImgFunctionCatMode", "frames 60", "screen");

        // Only the first feed succeeds; per the comment in the next test, the second costs 150
        // while 130 are held.
        Assert.Equal(1, Requests(run, "CompleteTask"));
        Assert.Contains("Txt_OwnCount  \"130\"", run.Out);
        Assert.Contains("Txt_Txt  \"Hero1 fed 50 diamonds and won 80\"", run.Out);
        Assert.Contains("Txt_Des  \"Not enough diamonds\"", run.Out);
    }

    [Fact]
    public void TheLuckyCatIsFedWithExactlyItsCost()
    {
        // 130 diamonds after the first feed, and the console's 20 more: the second feed's cost, 150, exactly.
        var run = PlayerProcess.PlayWith("--with TestCommand", PlayerProcess.ToLobby.Concat(new[]
        {
            "click UIRoot/UI_WebView/Btn_Close", "frames 30", "click UIRoot/UI_CommonBottom/Tabs_Menu/Tabs_Menu_0", "frames 30",
            "click UIRoot/UI_MajorMain/Tabs_MenuSub/Tabs_MenuSub_2", "frames 30",
            "click UIRoot/UI_ActivityMain/Lst_Activity/UI_ItemActivity#5/Btn_Selected", "frames 30",
            "click UIRoot/UI_ActivityMain/Con_CatMode/Btn_ImgFunctionCatMode", "frames 60",
            "type #0 add item 2,20", "button Enter", "frames 30",
            "click UIRoot/UI_ActivityMain/Con_CatMode/Btn_ImgFunctionCatMode", "frames 60", "screen",
        }).ToArray());

        // Both feeds succeed, so holding exactly the cost must be enough.
        Assert.Equal(2, Requests(run, "CompleteTask"));
        Assert.Contains("Txt_OwnCount  \"240\"", run.Out);
    }

    [Fact]
    public void TheFirstPurchaseOfferShowsItsRewardsAndLeadsToTheDiamondShop()
    {
        // Played without the Major tab, the offer is opened from the battle screen's left activity
        // list, and Btn_Go moves on to the shop.
        var run = PlayerProcess.Play(PlayerProcess.ToLobby.Concat(new[]
        {
            "click UIRoot/UI_WebView/Btn_Close", "frames 30", "screen",
            "click UIRoot/UI_BattleMain/UI_LeftActivity/Lst_LeftActivity/UI_ItemLeftActivity/Btn_Activity", "frames 30", "screen",
            "click UIRoot/UI_FirstPurchase/Btn_Go", "frames 30", "screen",
        }).ToArray());

        Assert.Contains("Txt_TaskName2  \"First purchase\"", run.Out);
        Assert.Contains("Txt_NameNCount  \"Gold / x5000\"", run.Out);
        Assert.Contains("Txt_Cost  \"0.99\"", run.Out);
    }

    [Fact]
    public void ADailyMissionAndItsActivityPointsAreClaimed()
    {
        // Sign-in comes first, then the missions title (the bare path, as Town(0)), one daily
        // mission, and the activity-point award.
        var run = Major(SignIn.Concat(new[]
        {
            "click UIRoot/UI_SignMain/Btn_Close", "frames 10", "screen",
            "click UIRoot/UIHudText/root_MainTownTitle/UI_Item_MajorMainTitle/Btn_Check", "frames 30",
            "click UIRoot/UI_MissionMain/Lst_DailyMission/UI_ItemMission_ProfUpCondition/Btn_MissionGet", "frames 60",
            "click UIRoot/UI_MissionMain/Btn_ActivityAwardGet", "frames 60", "screen",
        }).ToArray());

        // A daily mission is claimed with task_type 0.
        Assert.Contains("POST /CompleteTask.php task_id=1004 task_type=0", run.Log);
        // Task 1901 is the activity-point award claimed with Btn_ActivityAwardGet.
        Assert.Contains("POST /CompleteTask.php task_id=1901", run.Log);
        Assert.Contains("Txt_Complete  \"25/100\"", run.Out);
        var money = run.Money();
        // The two screens give money[1] after sign-in and money[3] at the end: 20 from the mission
        // plus 10 from the award.
        Assert.Equal(money[1] + 20 + 10, money[3]);
    }

    [Fact]
    public void AMissionNotDoneOrClaimedIsNotPaid()
    {
        // The mission 1004 is claimed by click first. Then the "button activity.CompleteTask"
        // commands send the same task again and task 2001, a task not done, so the server's
        // answers are what gets shown. The notify dialog is confirmed between them.
        var run = MajorWith("--with ProtocolTestManual", SignIn.Concat(new[]
        {
            "click UIRoot/UI_SignMain/Btn_Close", "frames 10",
            "click UIRoot/UIHudText/root_MainTownTitle/UI_Item_MajorMainTitle/Btn_Check", "frames 30",
            "click UIRoot/UI_MissionMain/Lst_DailyMission/UI_ItemMission_ProfUpCondition/Btn_MissionGet", "frames 60", "screen",
            "button activity.CompleteTask 1004", "frames 30", "screen", "click UIRoot/UI_CheckDialog_Notify/Btn_Confirm", "frames 10",
            "button activity.CompleteTask 2001", "frames 30", "screen",
        }).ToArray());

        // The claim request is rejected with 3101, so Requests would not count it.
        Assert.Matches(@"POST /CompleteTask\.php task_id=1004 task_type=0 .* -> 3101", run.Log);
        Assert.Contains("Txt_Des  \"This task has been claimed.\"", run.Out);
        // "Reach level 5": the new hero is level 1 ("Win 3 battles" is not used: the idle battle may have won three by now)
        Assert.Matches(@"POST /CompleteTask\.php task_id=2001 task_type=0 .* -> 3101", run.Log);
        Assert.Contains("Txt_Des  \"This task is not done yet.\"", run.Out);
        var money = run.Money();
        // money[1] is the diamonds after the real claim and money[^1] those after both rejected
        // requests, which must be equal.
        Assert.Equal(money[1], money[^1]);
    }

    /// <summary>
    /// Prefix for a market item's path. The bare name is the first item and "#n" picks another.
    /// </summary>
    const string Goods = "click UIRoot/UI_MarketMain/Plane_jewel_list/UI_ItemMarketGoods";

    [Fact]
    public void MarketGoodsAreBoughtRefreshedAndTheLuckyChestOpened()
    {
        // Slots 1 and 2 are bought, then the chest is opened and the stock refreshed with gold;
        // there is a screen after the buys and one after the refresh.
        var run = Town(3, Goods + "/Btn_Buy", "frames 60", Goods + "#2/Btn_Buy", "frames 60", "screen",
            "click UIRoot/UI_MarketMain/Btn_ActivityAward", "frames 60", "click UIRoot/UI_MarketMain/Btn_Refresh", "frames 60", "screen");

        Assert.Contains("POST /MarketBuy.php slot=1", run.Log);
        Assert.Contains("POST /MarketBuy.php slot=2", run.Log);
        Assert.Contains("POST /MarketChestOpen.php", run.Log);
        Assert.Contains("POST /MarketRefresh.php use_gold=1", run.Log);
        Assert.Contains("Txt_Left  \"2\"", run.Out);
        // the next refresh is priced by the next dailycost_config row; the chest pays award_by_level_config's 100 gold
        Assert.Contains("Txt_RefreshGold  \"200\"", run.Out);
        Assert.Contains("Txt_NameNCount  \"Gold / x100\"", run.Out);
        // Only the output after the last refresh click is searched, so slots sold out before the
        // refresh do not count against it.
        Assert.DoesNotContain("Sold out", run.Out.Substring(run.Out.LastIndexOf("clicked UIRoot/UI_MarketMain/Btn_Refresh")));
        var money = run.Money();
        // money[3] (after the buys) and money[5] (after the refresh) are both 20 diamonds below
        // the baseline, so the chest and refresh cost no diamonds.
        Assert.Equal(new[] { money[1] - 20, money[1] - 20 }, new[] { money[3], money[5] });
        // Gold: slot 1's 500 out, the chest's 100 in, the refresh's 100 out, for a net of -500.
        Gained(money[0], money[4], -500 + 100 - 100);
    }

    [Fact]
    public void ASoldOutSlotIsNotBoughtAgain()
    {
        // The same first slot is clicked twice.
        var run = Town(3, Goods + "/Btn_Buy", "frames 60", Goods + "/Btn_Buy", "frames 60", "screen");

        // Only one buy succeeds, and the gold drops by a single 500.
        Assert.Equal(1, Requests(run, "MarketBuy"));
        Assert.Contains("Txt_Des  \"This item is sold out.\"", run.Out);
        var money = run.Money();
        Gained(money[0], money[2], -500);
    }

    [Fact]
    public void GoodsDearerThanTheGoldHeldAreNotBought()
    {
        // The "#6" item costs more gold than is held.
        var run = Town(3, Goods + "#6/Btn_Buy", "frames 30", "screen");

        // No MarketBuy succeeds.
        Assert.Equal(0, Requests(run, "MarketBuy"));
        Assert.Contains("Txt_Des  \"Not enough gold\"", run.Out);
    }

    /// <summary>
    /// Path prefix for the second fashion item in the shop's Con5 page; the button name is
    /// appended.
    /// </summary>
    const string Cape = "click UIRoot/UI_RMBShop/Con5/Content_UI_ItemShopFashion/UI_ItemShopFashion#2/";
    /// <summary>
    /// Path prefix shared by all the shop's controls.
    /// </summary>
    const string Shop = "click UIRoot/UI_RMBShop/";

    [Fact]
    public void GoldIsExchangedChestsOpenedAndACapeBoughtAndWorn()
    {
        // the developer console gives the diamonds and friend coins the ten-chests cost
        var run = PlayerProcess.PlayWith("--with TestCommand", PlayerProcess.ToLobby.Concat(new[]
        {
            "click UIRoot/UI_WebView/Btn_Close", "frames 10", "type #0 add item 2,2000", "button Enter", "frames 10", "type #0 add item 5,200", "button Enter", "frames 30",
            "click UIRoot/UI_CommonBottom/Tabs_Menu/Tabs_Menu_0", "frames 30", "click UIRoot/UIHudText/root_MainTownTitle/UI_Item_MajorMainTitle#7/Btn_Check", "frames 30",
            Shop + "Tabs_Menu/Tabs_Menu_1", "frames 10", "screen", Shop + "Con2/Btn_BuyGold", "frames 60", "screen", Shop + "Con2/Btn_BuyGold", "frames 60",
            Shop + "Con2/Btn_BuyGold", "frames 60", Shop + "Con2/Btn_BuyGold", "frames 60", "screen", Shop + "Con2/Btn_BuyGold", "frames 60", "screen",
            Shop + "Con2/Btn_BuyGold10", "frames 60", Shop + "Tabs_Menu/Tabs_Menu_2", "frames 10", Shop + "Con3/Button_Buy_diamond", "frames 60", "screen",
            Shop + "Con3/Button_Buy_diamond", "frames 60", Shop + "Con3/Button_Buy_diamond10", "frames 150", "screen",
            Shop + "Con3/Button_Buy_gold", "frames 60", Shop + "Con3/Button_Buy_gold10", "frames 60",
            Shop + "Tabs_Menu/Tabs_Menu_4", "frames 10", Shop + "Con5/Button_GetHonor", "frames 30",
            "click UIRoot/UI_SpreadShare/Btn_ShareToFriends", "frames 30", "click UIRoot/UI_SpreadShare/Btn_Close", "frames 30",
            Cape + "Img_Button_buy/Button_buy", "frames 60", Cape + "Img_Button_dresson/Button_dresson", "frames 60", "screen",
        }).ToArray());

        // the panel's promise at Forest 1: (gold_exchange_base_time 180 + 0 exchanges) x 10 stage gold; three free a day, then 10, 20 diamonds
        Assert.Contains("Text_Gold_income_number  \"1800\"", run.Out);
        // The ten-exchange is paid in diamonds.
        Assert.Contains("POST /ShopGoldExchange.php times=10 use_diamond=1", run.Log);
        // 10 exchanges at 30 each.
        Assert.Contains("Txt_costDiamond10  \"300\"", run.Out);
        Assert.Contains("Text_cost_diamond  \"50\"", run.Out);
        // Five chest openings: diamond twice, the diamond ten-chest, gold, and the gold ten-chest.
        Assert.Equal(5, Requests(run, "ShopOpenChest"));
        Assert.Contains("Lst_Award2/UI_ItemCommonItem_Award#10/", run.Out);
        // the ten-chest's own roll (chest_config 900002: 5 to 10 iron ore) shows as rolled, the sub pack's iron ore not added to it
        var roll = Regex.Match(run.Out, "Lst_Award2\n(?:.*\n)*?\\s+Txt_NameNCount  \"Iron ore / x(\\d+)\"");
        Assert.InRange(int.Parse(roll.Groups[1].Value), 5, 10);
        Assert.Contains("POST /ShopBuyDress.php spread_shop_id=2", run.Log);
        Assert.Contains("POST /EquipDressWear.php part=11 item_proto_id=1000202", run.Log);
        Assert.DoesNotContain("[" + Cape + "Img_Button_dresson", run.Out);
        var money = run.Money();
        // The first exchange pays the promised 1800 gold.
        Gained(money[0], money[2], 1800);
        // diamonds: the 4th exchange, the 5th, ten more (30 each), the free chest, one at 50, the ten-chest at 880
        Assert.Equal(new[] { money[3] - 10, money[3] - 30, money[3] - 330, money[3] - 330 - 50 - 880 }, new[] { money[5], money[7], money[9], money[11] });
    }

    [Fact]
    public void AnInAppPurchaseIsAnsweredUnpaid()
    {
        // Town(6) opens the shop; its tab 3 holds the VIP pack.
        var run = Town(6, "click UIRoot/UI_RMBShop/Tabs_Menu/Tabs_Menu_3", "frames 10",
            "click UIRoot/UI_RMBShop/Con4/Button_Equip_levelup", "frames 60", "screen");

        // The request carries an empty recipe.
        Assert.Contains("POST /ShopBuyIAP.php iap_id=11 product_id=vip_pack_30 recipe= FromClient=1", run.Log);
        // This only checks that some request in the log got code 3001.
        Assert.Contains("-> 3001", run.Log);
        Assert.Contains("Txt_Des  \"The payment was not confirmed.\"", run.Out);
        // The rejected purchase leaves the VIP state unchanged.
        Assert.Contains("Text_vip_remain  \"Not a VIP\"", run.Out);
    }

    [Fact]
    public void TheServerNoticeShowsAndAMailsGiftIsReceived()
    {
        // The first "screen" comes before the notice is closed, so the notice is in the dump. "#8"
        // is the mail title, as Town(7) would click.
        var run = PlayerProcess.Play(PlayerProcess.ToLobby.Concat(new[]
        {
            "screen", "click UIRoot/UI_WebView/Btn_Close", "frames 30", "click UIRoot/UI_CommonBottom/Tabs_Menu/Tabs_Menu_0", "frames 30",
            "click UIRoot/UIHudText/root_MainTownTitle/UI_Item_MajorMainTitle#8/Btn_Check", "frames 30", "screen",
            "click UIRoot/UI_MailMain/Con_Mail/List_Mail/UI_ItemMail#2/Btn_Receive", "frames 60", "screen",
            "click UIRoot/UI_MailMain/Tab_Menus/Tab_Menus_1", "frames 30", "screen",
            "click UIRoot/UI_MailMain/Tab_Menus/Tab_Menus_0", "frames 30", "click UIRoot/UI_MailMain/Btn_ReceiveAll", "frames 60", "screen",
        }).ToArray());

        Assert.Contains("UI_WebView", run.Out);
        Assert.Contains("Txt_Title  \"Server notice\"", run.Out);
        Assert.Contains("POST /GetAllEmail.php", run.Log);
        Assert.Contains("POST /OpenEmail.php mail_id=1", run.Log);
        // Exactly one dump shows the Welcome mail's title.
        Assert.Single(Regex.Matches(run.Out, "Txt_Title  \"Welcome\""));
        Assert.Contains("Txt_Content  \"This is a local test server.\"", run.Out);
        // the welcome mail pays its attachment (2,50); receiving all then opens only the mail without one
        Assert.Contains("POST /OpenEmail.php mail_id=0", run.Log);
        Assert.Contains("Txt_MailCount  \"Mails: 0\"", run.Out);
        var money = run.Money();
        // Five screens give diamonds at money[3] (mail opened), money[5] (after receiving) and
        // money[9] (after receive all). Both later ones are 50 above, so receive all adds nothing.
        Assert.Equal(new[] { money[3] + 50, money[3] + 50 }, new[] { money[5], money[9] });
    }

    [Fact]
    public void AGiftCodeIsExchangedAndTheGameShared()
    {
        // The gift code is exchanged and the panel closed. Then the share is tried twice, and the
        // shop tab is reopened to read the honor points.
        var run = Major("screen", "click UIRoot/UI_MajorMain/Tabs_MenuSub/Tabs_MenuSub_4", "frames 30",
            "type UIRoot/UI_GiftPack/Ipt_GiftNumber WELCOME", "click UIRoot/UI_GiftPack/Btn_Check", "frames 60", "screen",
            "click UIRoot/UI_GiftPack/Btn_Close", "frames 10",
            "click UIRoot/UIHudText/root_MainTownTitle/UI_Item_MajorMainTitle#7/Btn_Check", "frames 30",
            "click UIRoot/UI_RMBShop/Tabs_Menu/Tabs_Menu_4", "frames 10", "click UIRoot/UI_RMBShop/Con5/Button_GetHonor", "frames 30",
            "click UIRoot/UI_SpreadShare/Btn_ShareToFriends", "frames 30", "click UIRoot/UI_SpreadShare/Btn_ShareToFriends", "frames 30",
            "click UIRoot/UI_SpreadShare/Btn_Close", "frames 10", "click UIRoot/UI_RMBShop/Btn_Close", "frames 10",
            "click UIRoot/UIHudText/root_MainTownTitle/UI_Item_MajorMainTitle#7/Btn_Check", "frames 30",
            "click UIRoot/UI_RMBShop/Tabs_Menu/Tabs_Menu_4", "frames 10", "screen");

        Assert.Contains("POST /GiftCodeExchange.php gift_code=WELCOME", run.Log);
        // the code's gift_config row: 1000 gold, 100 diamonds, 5 iron ore; one share a day (dailyrefresh_config module 1020) pays 200
        Assert.Contains("Txt_NameNCount  \"Diamond / x100\"", run.Out);
        Assert.Contains("Txt_NameNCount  \"Iron ore / x5\"", run.Out);
        // Only one share succeeds, and the second gets the refusal message.
        Assert.Equal(1, Requests(run, "ShareGame"));
        Assert.Contains("Txt_Des  \"No more shares today.\"", run.Out);
        Assert.Contains("Txt_HonorPoint_num  \"200\"", run.Out);
        var money = run.Money();
        // The screens at the start, after the gift, and at the end give diamonds +100 at money[3]
        // and gold +1000 at money[2].
        Assert.Equal(money[1] + 100, money[3]);
        Gained(money[0], money[2], 1000);
    }

    [Fact]
    public void AGiftCodeIsUsedOnce()
    {
        var run = Major("screen", "click UIRoot/UI_MajorMain/Tabs_MenuSub/Tabs_MenuSub_4", "frames 30", "type UIRoot/UI_GiftPack/Ipt_GiftNumber WELCOME",
            "click UIRoot/UI_GiftPack/Btn_Check", "frames 60", "click UIRoot/UI_GiftPack/Btn_Check", "frames 60", "screen");

        // The second Check sends the code again, but only the first exchange succeeds.
        Assert.Equal(1, Requests(run, "GiftCodeExchange"));
        Assert.Contains("Txt_Des  \"This gift code has been used.\"", run.Out);
        var money = run.Money();
        // Diamonds rise by the code's 100 just once.
        Assert.Equal(money[1] + 100, money[3]);
    }

    [Fact]
    public void AWrongGiftCodeShowsTheServersAnswer()
    {
        // Check is first clicked with the input empty, then with the code NOPE.
        var run = Major("click UIRoot/UI_MajorMain/Tabs_MenuSub/Tabs_MenuSub_4", "frames 30", "click UIRoot/UI_GiftPack/Btn_Check", "frames 30",
            "type UIRoot/UI_GiftPack/Ipt_GiftNumber NOPE", "click UIRoot/UI_GiftPack/Btn_Check", "frames 30", "screen");

        // All exchange requests are counted whatever their answer, so the empty input sent none.
        Assert.Equal(1, Regex.Matches(run.Log, "POST /GiftCodeExchange.php").Count);
        Assert.Contains("POST /GiftCodeExchange.php gift_code=NOPE FromClient=1", run.Log);
        Assert.Contains("Txt_Str  \"Please enter a code\"", run.Out);
        Assert.Contains("Txt_Des  \"This gift code is not valid.\"", run.Out);
    }

    [Fact]
    public void AVolumeSetIsKeptAndIdleSellingIsSyncedToTheServer()
    {
        // The volume is set and the panel closed and reopened to show it kept. Then the idle
        // battle's setting is changed by toggling Tog_White and confirming, and the setting is
        // reopened to read it.
        var run = Major("click UIRoot/UI_MajorMain/Tabs_MenuSub/Tabs_MenuSub_3", "frames 30",
            "type UIRoot/UI_Setting/Slid_musicVolume 0.25", "click UIRoot/UI_Setting/Btn_Close", "frames 30",
            "click UIRoot/UI_MajorMain/Tabs_MenuSub/Tabs_MenuSub_3", "frames 30", "screen", "click UIRoot/UI_Setting/Btn_Close", "frames 10",
            "click UIRoot/UI_CommonBottom/Tabs_Menu/Tabs_Menu_2", "frames 30",
            "click UIRoot/UI_BattleMain/SonGeneral_ComnLeft/Btn_OnHookSetting", "frames 30",
            "click UIRoot/UI_OnHookSetting/Tog_White", "frames 30", "click UIRoot/UI_OnHookSetting/Btn_MakeSure", "frames 30",
            "click UIRoot/UI_CommonBottom/Tabs_Menu/Tabs_Menu_2", "frames 30",
            "click UIRoot/UI_BattleMain/SonGeneral_ComnLeft/Btn_OnHookSetting", "frames 30", "screen");

        Assert.Contains("Slid_musicVolume  value=0.25", run.Out);
        // The toggle change is sent to the server with this setting and these arguments.
        Assert.Contains("POST /SyncSetting.php setting=sell_rare arg_1=1 arg_2=0", run.Log);
        // After reopening, the toggle reads off.
        Assert.Contains("Tog_White  (off)", run.Out);
    }
}
