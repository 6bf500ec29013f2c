/*
 * Keyboard test hooks for the item system and level loading. Key A creates the item with id 1 from
 * ItemDatabase. Keys B to G each call LevelLoader.LoadLevelAsync with a named level and true.
 */
using UnityEngine;

using GameSystem.ItemSystem;

/// <summary>
/// 物品包系统测试类
/// </summary>
public class testInventory : MonoBehaviour
{
    
    // Use this for initialization
    void Start()
    {
        
    }

    public event System.EventHandler<ItemEventArgs> addItem;
    public event System.EventHandler<ItemEventArgs> removeItem;
    // Update is called once per frame
    void Update()
    {
        // The else-if chain acts on at most one key per frame; when several keys go down together,
        // the earliest key from A to G wins.
        if (Input.GetKeyDown(KeyCode.A))
        {
            Item rockItem = ItemDatabase.Instance.CreateItemInstance(1);
        }
        else if (Input.GetKeyDown(KeyCode.B))
        {
            LevelLoader.Instance.LoadLevelAsync("giftpack",true);
        }
        else if (Input.GetKeyDown(KeyCode.C))
        {
            LevelLoader.Instance.LoadLevelAsync("setting", true);
        }
        else if (Input.GetKeyDown(KeyCode.D))
        {
            LevelLoader.Instance.LoadLevelAsync("mail", true);
        }
        else if (Input.GetKeyDown(KeyCode.E))
        {
            LevelLoader.Instance.LoadLevelAsync("spreadshare", true);
        }
        else if (Input.GetKeyDown(KeyCode.F))
        {
            LevelLoader.Instance.LoadLevelAsync("inventory", true);
        }
        else if (Input.GetKeyDown(KeyCode.G))
        {
            LevelLoader.Instance.LoadLevelAsync("inventory", true);
        }
    }
}
