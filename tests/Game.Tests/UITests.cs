/*
 * Each test resets the game world and then drives the real UI singletons: it broadcasts through
 * UINotifyMgr, opens panels through UIHub.instance, or clicks widgets by path through
 * Engine.Command. It checks results in two ways: the text that Engine.Command("screen") returns,
 * and the holders and binders that UIHub still reports for a panel type.
 */
using System.Collections.Generic;
using UnityEngine.Headless;
using WelriLix.Business.UI;
using WelriLix.Module.UI;
using WelriLix.Util;
using Xunit;

// The UI framework: a scene's panels open on its enter event, widgets reach their panel's
// [UIActionAtt] method, notification methods follow the UI's life, lists reach their item binders.
public class UITests
{
    [Fact]
    public void SceneEnterOpensItsPanelWhoseButtonRunsItsAction()
    {
        GameWorld.Reset();
        // The logic is started before the scene event is broadcast. OnEnd in the finally block
        // ends it even when an assertion fails.
        UILogic.instance.OnStart();
        try
        {
            // Scene 0 (GameState.Login) opens the Test panel.
            UINotifyMgr.Broadcast<int>("*_UIScene-Enter", 0);
            // The screen text shows each clickable widget as "[click path]", with the path rooted
            // at UIHub.
            Assert.Contains("[click UIHub/UI_Test/Btn_Check]", Engine.Command("screen"));

            // Its action 1 opens a check dialog with the texts it sets.
            Assert.Equal("clicked UIHub/UI_Test/Btn_Check", Engine.Command("click UI_Test/Btn_Check"));
            string screen = Engine.Command("screen");
            Assert.Contains("\"This is a check dialog ui!\"", screen);
            Assert.Contains("\"Confirm11\"", screen);

            Engine.Command("click UI_CheckDialog/Btn_Cancel");
            // One frame runs after the cancel click before the test checks that the dialog and its
            // background panel are both gone.
            Engine.Step();
            Assert.Empty(UIHub.instance.GetHolders(UIPanelType.CheckDialog));
            Assert.Empty(UIHub.instance.GetHolders(UIPanelType.DialogBG));
            Assert.DoesNotContain("UI_CheckDialog", Engine.Command("screen"));
        }
        finally
        {
            UILogic.instance.OnEnd();
        }
    }

    [Fact]
    public void AnEventRunsTheActionOfItsIdOnItsOwnPanel()
    {
        GameWorld.Reset();
        var pressed = new List<string>();
        var btns = new Dictionary<UIEnum_CheckDlgBtnType, string> { { UIEnum_CheckDlgBtnType.Confirm, "OK" }, { UIEnum_CheckDlgBtnType.Cancel, "No" } };
        // Both dialogs are open at the same time with the same button map. Each callback prefixes
        // its own name, so the list shows which dialog handled each click and in what order.
        UIHub.instance.LoadCheckDialog_Notify("notify", btns, b => pressed.Add("notify " + b));
        UIHub.instance.LoadCheckDialog_Warning("warning", btns, b => pressed.Add("warning " + b));

        // Event 2 is Cancel on the notice but does not exist on the warning (1 Confirm, 2 Close).
        Engine.Command("click UI_CheckDialog_Notify/Btn_Cancel");
        Engine.Command("click UI_CheckDialog_Warning/Btn_Confirm");

        // Each click also closes the dialog it came from, so neither panel type keeps a holder.
        Assert.Equal(new[] { "notify Cancel", "warning Confirm" }, pressed);
        Assert.Empty(UIHub.instance.GetHolders(UIPanelType.CheckDialog_Notify));
        Assert.Empty(UIHub.instance.GetHolders(UIPanelType.CheckDialog_Warning));
    }

    [Fact]
    public void NotifyMethodsAreRegisteredWhileTheUIRuns()
    {
        GameWorld.Reset();
        var hub = UIHub.instance;
        // Notify handlers are registered before the panel loads. After HandleNotifyEvts(false),
        // the same broadcast leaves the second panel open.
        hub.HandleNotifyEvts(true);
        hub.LoadUI(UIPanelType.PetTreasureHuntDetail);
        // AddNotifyEvts_PetTreasureHuntDetail closes the panel on this event.
        UINotifyMgr.Broadcast("UI_AwardNormal_SuccAdventure");
        Assert.Empty(hub.GetHolders(UIPanelType.PetTreasureHuntDetail));

        hub.HandleNotifyEvts(false);
        hub.LoadUI(UIPanelType.PetTreasureHuntDetail);
        UINotifyMgr.Broadcast("UI_AwardNormal_SuccAdventure");
        Assert.Single(hub.GetHolders(UIPanelType.PetTreasureHuntDetail));
    }

    [Fact]
    public void ListItemsStartTheirBindersWithTheirElement()
    {
        GameWorld.Reset();
        var holder = UIHub.instance.LoadUI(UIPanelType.Tip_ValsChange).GetComponent<UIHolder>();
        var binder = holder.GetBinder<UIBinderTipValsChange>();
        // The list component is added here and told which item panel to use, so SetInfo fills it
        // with ItemPropValue panels.
        var lst = holder.GetObj((int)UIBinder_Tip_ValsChange.BoxEnum.NoTitleList).AddComponent<UIList>();
        lst.itemPanelType = UIPanelType.ItemPropValue;

        binder.SetInfo(new List<Pair<string, string>> { new Pair<string, string>("Str", "12"), new Pair<string, string>("Agi", "7") });
        var items = UIHub.instance.GetBinders<UIBinderItemPropValue>(UIPanelType.ItemPropValue);
        Assert.Equal(2, items.Count);
        // The second pair ("Agi", "7") gets index 1, so indices start at zero in the order of the
        // pairs.
        Assert.Equal(1, items[1].curIdxInList);
        string screen = Engine.Command("screen");
        Assert.Contains("\"Agi\"", screen);
        Assert.Contains("\"7\"", screen);

        // A shorter list hides the items past its end and keeps their binders.
        binder.SetInfo(new List<Pair<string, string>> { new Pair<string, string>("Int", "3") });
        screen = Engine.Command("screen");
        Assert.Contains("\"Int\"", screen);
        Assert.DoesNotContain("\"Agi\"", screen);
        // The one-item list still reports two binders, because the item past the end is hidden,
        // not destroyed.
        Assert.Equal(2, UIHub.instance.GetBinders<UIBinderItemPropValue>(UIPanelType.ItemPropValue).Count);
    }
}
