using System;
using System.Linq;
using Xunit;

/// <summary>
/// The items group's jobs played from the start as a person plays them: the bag, the character sheet,
/// equipment, jewels and the melting shop, and the rules they rest on.
/// </summary>
public class JobsItemsTests
{
    const string BagTab = "click UIRoot/UI_CommonBottom/Tabs_Menu/Tabs_Menu_1";
    const string CharaTab = "click UIRoot/UI_CommonBottom/Tabs_Menu/Tabs_Menu_3";
    const string Props = "UIRoot/UI_BagMain/Obj_9/Obj_4/UI_ItemCommonItem_Bag";
    const string Slots = "UIRoot/UI_CharaMain/SonItem_CharaInfo/Lst_EquipSlots/UI_ItemEquipSlot";
    const string JewelSlots = "UIRoot/UI_JewelInlay/Lst_Jewel/UI_ItemJewelSlot";

    static PlayerProcess Play(params string[] commands) => PlayerProcess.Play(PlayerProcess.ToLobby.Concat(commands).Append("screen").ToArray());

    /// <summary>The last screen the run printed.</summary>
    static string Screen(PlayerProcess run) => run.Out.Substring(run.Out.LastIndexOf("\nUIRoot", StringComparison.Ordinal));

    static int Requests(PlayerProcess run, string protocol) => run.Log.Split('\n').Count(l => l.StartsWith("POST /" + protocol + ".php"));

    [Fact]
    public void BagUsesAChestSellsAPotionAndGrows()
    {
        var run = Play(BagTab, "frames 30", "click UIRoot/UI_BagMain/Obj_6/Obj_6_2", "frames 5",
            "click " + Props + "/Btn_Operate", "frames 5", "click UIRoot/UI_DetailProp_Bag/Obj_UsePanel/Btn_Use", "frames 30",
            "click " + Props + "#2/Btn_Operate", "frames 5", "click UIRoot/UI_DetailProp_Bag/Obj_SellPanel/Btn_Sell", "frames 5",
            "type UIRoot/UI_PropSell/Obj_8 2", "click UIRoot/UI_PropSell/Evt_2", "frames 30",
            "click UIRoot/UI_BagMain/Evt_2", "frames 10", "click UIRoot/UI_CheckCostDialog/Btn_Confirm", "frames 60");
        Assert.Contains("POST /UseItem.php id=900001 num=1", run.Log);
        // the slider moved to 2 sells two of the three
        Assert.Contains("POST /SellItem.php item_id=700001 num=2", run.Log);
        Assert.Contains("POST /BagExpand.php times=0", run.Log);
        string screen = Screen(run);
        Assert.Contains("\"Gold chest / x1\"", screen);
        // the chest's loot rolls 1 to 3 ore
        Assert.Matches("\"Iron ore / x1[1-3]\"", screen);
        Assert.Contains("\"Speed potion / x1\"", screen);
        Assert.Contains("Obj_5  \"2/60\"", screen);
    }

    [Fact]
    public void ASecondBagExpansionBeyondTheDiamondsHeldIsNotSent()
    {
        var run = Play(BagTab, "frames 30", "click UIRoot/UI_BagMain/Evt_2", "frames 10", "click UIRoot/UI_CheckCostDialog/Btn_Confirm", "frames 60",
            "click UIRoot/UI_BagMain/Evt_2", "frames 10");
        Assert.Equal(1, Requests(run, "BagExpand"));
        Assert.Contains("UI_CheckDialog_Warning", Screen(run));
        Assert.Contains("Txt_Des  \"Not enough diamonds\"", Screen(run));
        Assert.DoesNotContain("UI_CheckCostDialog", Screen(run));
    }

    [Fact]
    public void CharacterSheetShowsTheBaseAndBattleAttributesAndPowerFollowsTheGear()
    {
        var run = Play(CharaTab, "frames 30", "click UIRoot/UI_CharaMain/Btn_Props", "frames 10", "screen", "click UIRoot/UI_CharaProps/Btn_Close", "frames 10",
            "click " + Slots + "#3/Btn_Check", "frames 10", "click UIRoot/UI_EquipSelect_Chara/Obj_1182/UI_ItemEquip_Chara_NotEquiped/Btn_Equip", "frames 30",
            "click UIRoot/UI_CharaMain/Btn_Props", "frames 10");
        string screen = Screen(run);
        Assert.Contains("UI_CharaMain", screen);
        Assert.Contains("\"Strength\"", screen);
        Assert.Contains("\"Warrior Weapon\"", screen);
        Assert.Contains("UI_CharaProps", screen);
        Assert.Contains("\"Hero1\"", screen);
        // Endurance 10 gives armour 10 and Strength 10 attack 10 (with 20 base, 1 for the level and the weapon's 10): power is
        // health 313 x 0.1 + attack 41 x 2 + armour 10 x 2 + 10 and 5 for the critical and dodge rates; the armor adds 20 armour
        Assert.Matches("\"AttackPower\"\n +Txt_Value  \"41\"", run.Out);
        Assert.Contains("Txt_Force  \"148\"", run.Out);
        Assert.Matches("\"ArmorClass\"\n +Txt_Value  \"30\"", screen);
        Assert.Contains("Txt_Force  \"188\"", screen);
    }

    [Fact]
    public void EquipmentIsWornAndItsSlotLevelledUpOnlyToTheCharacterLevel()
    {
        var run = Play(CharaTab, "frames 30", "click " + Slots + "#3/Btn_Check", "frames 10",
            "click UIRoot/UI_EquipSelect_Chara/Obj_1182/UI_ItemEquip_Chara_NotEquiped/Btn_Equip", "frames 30",
            "click " + Slots + "/Btn_Check", "frames 10", "click UIRoot/UI_DetailEquip_Chara/Btn_LvUp", "frames 10",
            "click UIRoot/UI_EquipLvUp/Btn_Levelup", "frames 30", "click UIRoot/UI_EquipLvUp/Btn_Levelup", "frames 10");
        Assert.Contains("POST /EquipSlotWear.php part=3 item_id=3", run.Log);
        Assert.Contains("POST /EquipSlotLevelup.php part=1 level=1", run.Log);
        // a new character is level 1: the slot cannot pass it
        Assert.Equal(1, Requests(run, "EquipSlotLevelup"));
        string screen = Screen(run);
        Assert.Contains("\"Warrior Armor +\"", screen);
        Assert.Contains("Txt_EquipName  \"+1Warrior Weapon\"", screen);
        Assert.Contains("\"The slot is at the highest level you can reach now\"", screen);
    }

    [Fact]
    public void ASlotLevelledUpToTheCharacterLevelIsTieredUp()
    {
        // the developer console makes the character level 10, its slots level 5, and gives the gold for the other five slot levels
        var run = PlayerProcess.PlayWith("--with TestCommand", PlayerProcess.ToLobby.Concat(new[]
        {
            "type #0 set player level 10", "button Enter", "frames 10", "type #0 set equipslot level 5", "button Enter", "frames 10",
            "type #0 add item 1,3000", "button Enter", "frames 100", "screen",
            CharaTab, "frames 30", "click " + Slots + "/Btn_Check", "frames 10", "click UIRoot/UI_DetailEquip_Chara/Btn_LvUp", "frames 10",
            "click UIRoot/UI_EquipLvUp/Btn_LevelupToTop", "frames 30", "click UIRoot/UI_EquipLvSectionUp/Btn_LevelUpgrade", "frames 100", "screen",
        }).ToArray());
        Assert.Contains("POST /GMSetEquipSlotLevel.php level=5 grade=1 part=0", run.Log);
        Assert.Contains("POST /EquipSlotLevelup.php part=1 level=10", run.Log);
        Assert.Contains("POST /EquipSlotUpgrade.php part=1", run.Log);
        Assert.Contains("UI_CelebrateUpgrade", Screen(run));
        // levels 6 to 10 cost 2000 gold, the tier 500 (and two ore); the idle battle's stage gold keeps coming in
        var money = run.Money();
        Assert.InRange(money[^2] - money[0] + 2500, 0, 40);
    }

    [Fact]
    public void TheLevelUpPanelSumsTheBonusOfEachLevelUpToTheTop()
    {
        // a level 5 slot of a level 10 character: equipslot_levelup_config's weapon rows for levels 6 to 10 give 30+35+40+45+50
        var run = PlayerProcess.PlayWith("--with TestCommand", PlayerProcess.ToLobby.Concat(new[]
        {
            "type #0 set player level 10", "button Enter", "frames 10", "type #0 set equipslot level 5", "button Enter", "frames 10",
            CharaTab, "frames 30", "click " + Slots + "/Btn_Check", "frames 10", "click UIRoot/UI_DetailEquip_Chara/Btn_LvUp", "frames 10", "screen",
        }).ToArray());
        Assert.Contains("Text_equip_Attribute_next  \"+30\"", Screen(run));
        Assert.Contains("Text_equip_Attribute_max  \"Up to the top: +200\"", Screen(run));
    }

    [Fact]
    public void ALevelUpShortOfGoldChangesNothing()
    {
        // the level-up panel prices the levels up to the character's level 1 when it opens; the character is level 10 when
        // it asks for all ten levels, 2750 gold
        var run = PlayerProcess.PlayWith("--with TestCommand", PlayerProcess.ToLobby.Concat(new[]
        {
            CharaTab, "frames 30", "click " + Slots + "/Btn_Check", "frames 10", "click UIRoot/UI_DetailEquip_Chara/Btn_LvUp", "frames 100", "screen",
            "type #0 set player level 10", "button Enter", "frames 30", "click UIRoot/UI_EquipLvUp/Btn_LevelupToTop", "frames 100", "screen",
        }).ToArray());
        Assert.Matches(@"EquipSlotLevelup\.php part=1 level=10 .* -> 3101", run.Log);
        Assert.Contains("Txt_Des  \"Not enough gold.\"", Screen(run));
        Assert.Contains("Txt_EquipName  \"Warrior Weapon\"", Screen(run));
        var money = run.Money();
        Assert.InRange(money[^2] - money[0], 0, 40);
    }

    [Fact]
    public void JewelsAreInlaidRemovedGivenASlotAndCombinedThreeToOne()
    {
        const string Equip = "click UIRoot/UI_JewelSelect_Chara/Obj_1185/UI_ItemJewelEquip/Obj_EquipButton/Btn_Equip";
        var run = Play(CharaTab, "frames 30", "click " + Slots + "/Btn_Check", "frames 10", "click UIRoot/UI_DetailEquip_Chara/Btn_Jewel", "frames 10",
            "click " + JewelSlots + "/Btn_Click", "frames 10", Equip, "frames 30",
            "click " + JewelSlots + "/Btn_Click", "frames 10", "click UIRoot/UI_JewelSelect_Chara/Obj_1181/Obj_RemoveEquipButton/Btn_RemoveFromSlot", "frames 30",
            "click " + JewelSlots + "#2/Btn_Unlock/Btn_UnlockSlock", "frames 10", "click UIRoot/UI_CheckCostDialog/Btn_Confirm", "frames 30",
            // a ruby in the first slot; the second one offers the jewels of another stat only, the sapphire
            "click " + JewelSlots + "/Btn_Click", "frames 10", Equip, "frames 30", "click " + JewelSlots + "#2/Btn_Click", "frames 10", Equip, "frames 30",
            "key Escape", "frames 10", "key Escape", "frames 10", "click UIRoot/UI_CharaMain/Btn_Props", "frames 10", "screen",
            BagTab, "frames 30", "click UIRoot/UI_BagMain/Obj_6/Obj_6_1", "frames 5", "click UIRoot/UI_BagMain/Obj_8/Obj_2/UI_ItemCommonItem_Jewel/Btn_Operate", "frames 10",
            "click UIRoot/UI_DetailJewel_Bag/Con_ComposeEquipButton/Btn_GoCompositeUI", "frames 10",
            "click UIRoot/UI_JewelSelect_Combine/Obj_1185/UI_ItemJewelComposite/Btn_Composite", "frames 30",
            // one Lv.1 ruby is left: its row's combine stays off
            "click UIRoot/UI_JewelSelect_Combine/Obj_1185/UI_ItemJewelComposite#2/Btn_Composite", "frames 30");
        Assert.Equal(2, PlayerProcess.Count(run.Log, "POST /EquipSlotUseJewel.php part=1 jewel_slot=1 item_id=200101"));
        Assert.Contains("POST /EquipSlotRemoveJewel.php part=1 jewel_slot=1", run.Log);
        Assert.Contains("POST /EquipSlotAddJewelSlot.php part=1", run.Log);
        Assert.Contains("POST /EquipSlotUseJewel.php part=1 jewel_slot=2 item_id=200201", run.Log);
        // the ruby's Strength +3 moves the attack from 41 to 44
        Assert.Matches("\"Strength\"\n +Txt_Value  \"13\"", run.Out);
        Assert.Matches("\"Agility\"\n +Txt_Value  \"13\"", run.Out);
        Assert.Matches("\"AttackPower\"\n +Txt_Value  \"44\"", run.Out);
        Assert.Contains("POST /JewelCombine.php jewel_proto=200101", run.Log);
        Assert.Equal(1, Requests(run, "JewelCombine"));
        string screen = Screen(run);
        Assert.Contains("\"Ruby Lv.2 / x1\"", screen);
        Assert.Contains("Txt_LowerJewelCount  \"1/3\"", screen);
    }

    [Fact]
    public void EquipmentIsMeltedAndMeltingValueBuysFromTheRefreshedShop()
    {
        var run = Play(BagTab, "frames 30", "click UIRoot/UI_BagMain/Evt_3", "frames 10", "click UIRoot/UI_MeltingShop/Con_Equips/Btn_Melting", "frames 10",
            // it offers to wear the helmet and the armor first; both are declined
            "click UIRoot/UI_CheckDialog_OneBtn/Btn_Close", "frames 10", "click UIRoot/UI_CheckDialog_OneBtn/Btn_Close", "frames 90",
            "click UIRoot/UI_MeltingShop/Group_Tabs/Group_Tabs_1", "frames 30",
            "click UIRoot/UI_MeltingShop/Con_ExchangeEquip/Lst_ProduceEquipment/UI_ItemMeltingExchangeEquip/Btn_ExchangeEquip", "frames 30",
            "click UIRoot/UI_MeltingShop/Con_ExchangeEquip/Btn_Refresh", "frames 30", "click UIRoot/UI_MeltingShop/Con_ExchangeEquip/Btn_Refresh", "frames 30",
            "click UIRoot/UI_MeltingShop/Con_ExchangeEquip/Btn_Refresh", "frames 30", "click UIRoot/UI_MeltingShop/Con_ExchangeEquip/Btn_Refresh", "frames 100");
        Assert.Contains("POST /MeltingEquipment.php item_id_1=2 item_id_2=3 item_id_3=0", run.Log);
        Assert.Contains("POST /BuyMeltingShop.php meltingshop_id=1", run.Log);
        Assert.Equal(4, PlayerProcess.Count(run.Log, "POST /RefreshMeltingShop.php type=1"));
        string screen = Screen(run);
        // 30 + 20 for the armor and the helmet, 30 paid for the weapon
        Assert.Contains("Txt_CurrentMeltingValue  \"20\"", screen);
        Assert.Contains("Obj_5  \"1/50\"", screen);
        Assert.Contains("\"Warrior Weapon + / x1\"", screen);
        // a good for each of the seven parts, green or blue at a low, middle or high price; three refreshes a day are free, the fourth costs 20 diamonds
        var prices = System.Text.RegularExpressions.Regex.Matches(screen, "Txt_MeltingCost  \"(\\d+)\"").Select(m => int.Parse(m.Groups[1].Value)).ToList();
        Assert.Equal(7, prices.Count);
        Assert.All(prices, price => Assert.Contains(price, new[] { 20, 25, 30, 40, 50 }));
        Assert.Equal(80, run.Money()[^1]);
    }

    [Fact]
    public void ASuitIsMadeFromItsPaper()
    {
        var run = Play(BagTab, "frames 30", "click UIRoot/UI_BagMain/Evt_3", "frames 10", "click UIRoot/UI_MeltingShop/Group_Tabs/Group_Tabs_2", "frames 30",
            "click UIRoot/UI_MeltShop_Suit/Lst_Papper/UI_ItemCommonItem_MeltPaper/Btn_CheckRecipe4Make", "frames 10",
            "click UIRoot/UI_MeltShop_Suit/Con_SelectPaper/Btn_Make", "frames 30");
        Assert.Contains("POST /EquipSlotUseEnchant.php part=1 enchant_id=11 item_id=11", run.Log);
        string screen = Screen(run);
        Assert.Contains("Txt_Name  \"Warrior hero set\"", screen);
        Assert.DoesNotContain("Hero set paper", screen);
    }
}
