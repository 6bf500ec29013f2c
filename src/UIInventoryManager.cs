using UnityEngine;
using GameSystem.ItemSystem;
using WelriLix.Util.Notify;

    /// <summary>
    /// Component with no behaviour; Start and Update are empty.
    /// </summary>
    public class UIInventoryManager : MonoBehaviour
    {

        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }
    }
