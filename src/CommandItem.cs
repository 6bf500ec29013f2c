/*
 * Registers console commands for items and equipment: adding items and setting equip slot levels
 * through GM requests, equipping a dress locally, and running the bag's quick melting.
 */
using UnityEngine;
using CUDLR;
using GameSystem.ItemSystem;
using WelriLix.Business.UI;

public class CommandItem : GameCommand
{
    [Command("add item", "Add Item to Player.", true)]
    public static void AddItem(string[] args)
    {
        if (args.Length == 1)
        {
            // A single argument is read as "id,quantity" with the quantity defaulting to 1, so
            // "1001,5" adds five of item 1001. int.Parse throws on non-numeric fields.
            string[] split = args[0].Split(',');
            if (split.Length < 1)
            {
                Debug.Log("Add Item arg error!");
                return;
            }
            int itemID = int.Parse(split[0]);
            int quantity = 1;
            if (split.Length > 1)
            {
                quantity = int.Parse(split[1]);
            }

            Debug.Log("Add Item " + itemID + " " + quantity);
            Protocol_gm.GMAddItem(itemID, quantity);
        }
        else if (args.Length == 2)
        {
            // Two separate arguments use TryParse, so a bad id or bad quantity becomes 0.
            int itemID = 0;
            int quantity = 1;
            int.TryParse(args[0], out itemID);
            int.TryParse(args[1], out quantity);

            Debug.Log("Add Item " + itemID + " " + quantity);
            Protocol_gm.GMAddItem(itemID, quantity);
        }
    }

    [Command("set equipslot level", "set equipslot",true)]
    public static void SetEquipSlotLevel(string[] args)
    {
        if (args.Length > 0)
        {
            string[] split = args[0].Split(',');
            if (split.Length < 1)
            {
                Debug.Log("set equipslot level!");
                return;
            }
            int selectedSlotIndex = int.Parse(split[0]);
            // Without a second field the level comes from the slot: slots 0 to 9 give 1, and slot
            // 23 gives 23 / 10 + 1 = 3.
            int level = selectedSlotIndex / 10 + 1; // 增加臨時裝備槽的批次開啟
            int tentativeEquipLevel = 0;
            if (split.Length > 1)
            {
                level = int.Parse(split[1]);
            }
            if (split.Length > 2)
            {
                // Optional third field, 0 when absent.
                tentativeEquipLevel = int.Parse(split[2]);
            }
            Protocol_gm.GMSetEquipSlotLevel(selectedSlotIndex, level, tentativeEquipLevel);
            return;
        }
    }

    [Command("test dress", "", true)]
    public static void TestDress(string[] args)
    {
        // Equips only the first dress in the bag, then refreshes the player's actor from the
        // player data; an empty bag does nothing.
        foreach (var curDressInfo in InventoryManager.Instance.dressBag.Items)
        {
            Dress curDress = curDressInfo as Dress;
            GameSystem.PlayerManager.Instance.player.Equip(curDress);
            GameSystem.ActorManager.Instance.player.UpdateFrom(GameSystem.PlayerManager.Instance.player);
            break;
        }
    }

    [Command("quick melting", "", true)]
    public static void QuickMelting(string[] args)
    {
        UIFeatureBag.QuickMelting();
    }
}
