/*
 * Keeps the main town view, its parallax layers and its floating menu labels in step with the town
 * camera. Awake stores this as the static instance, gives every MoveWithCamera child the camera
 * controller's object, and subscribes to UI notifications, which OnDestroy removes again.
 * SetMenuType shows or hides the town and sets isShow, which gates both UpdatePosition and
 * SetControllerEnable. SetUIGo ties a UI holder's RectTransform to a configured world info point.
 * UpdatePosition, which CameraControl.Update calls while enabled, moves the layers and places
 * those labels on screen.
 */
using UnityEngine;
using System.Collections.Generic;
using WelriLix.Business.UI;
using WelriLix.Module.UI;
using WelriLix.Module.UI.HUDText;

/// <summary>
/// Pairs a major menu type with the world transform that its label follows; it is serializable so
/// the list can be filled in the inspector.
/// </summary>
[System.Serializable]
class MainTownMenu
{
    public UIEnum_MajorMenu typ;
    public Transform infoPoint;
}

public class UIMainTown : MonoBehaviour
{
    [SerializeField] private GameObject camCon;
    [SerializeField] private CameraControl camController;
    [SerializeField] private Camera cam;
    [SerializeField] private GameObject view;
    /// <summary>
    /// Lookups by typ in SetUIGo and GetInfoPointTrans take the first matching entry.
    /// </summary>
    [SerializeField] private List<MainTownMenu> menuInfoPointList;
    private MoveWithCamera[] moveWithCameraList;
    private static UIMainTown _instance;
    /// <summary>
    /// Logs an error when no camera is assigned but still returns it, so callers then get null.
    /// </summary>
    private Camera thisCamera { get { if (cam == null) Debug.LogError("====== devuser ===> no main town camera found!"); return cam; } }
    /// <summary>
    /// Returns null, with a warning, when read before any UIMainTown has run Awake.
    /// </summary>
    public static UIMainTown instance
    {
        get
        {
            if (_instance == null) Debug.LogWarning("====== WelriLix ===> Main town has not been initialized!");
            return _instance;
        }
    }

    /// <summary>
    /// Maps a menu type to its holder instance id; the key is used only to stop SetUIGo from
    /// registering the same type twice.
    /// </summary>
    private Dictionary<UIEnum_MajorMenu, int> allUIGos = new Dictionary<UIEnum_MajorMenu, int>();
    /// <summary>
    /// Maps each label's RectTransform to the world point it tracks; UpdatePosition walks this
    /// every frame.
    /// </summary>
    private Dictionary<RectTransform, Transform> uiGoTrans = new Dictionary<RectTransform, Transform>();
    private RectTransform uigoRT;
    private MainTownMenu _menuObj;

    void Awake()
    {
        _instance = this;

        moveWithCameraList = GetComponentsInChildren<MoveWithCamera>();
        foreach (var co in moveWithCameraList)
        {
            // MoveWithCamera reads this object's transform.position.x, so layers follow the
            // controller's object.
            co.SetCam(camController.gameObject);
        }

        HandleNotify(true);
    }
    void OnDestroy()
    {
        HandleNotify(false);

        allUIGos.Clear();
        uiGoTrans.Clear();
    }
    /// <summary>
    /// 处理注册的消息广播器
    /// </summary>
    /// <param name="isAdd">是否添加</param>
    private void HandleNotify(bool isAdd)
    {
        if (isAdd)
        {
            // A main-menu change drives SetMenuType; any panel load or unload makes the controller
            // state be checked again.
            UINotifyMgr.Register<UIEnum_MainMenu>(SetMenuType, "u2u_change-main-menu");
            UINotifyMgr.Register<int>(UI_LoadUIPanel, "UI_LoadUIPanel4MainTown");
            UINotifyMgr.Register<int>(UI_UnloadUIPanel, "UI_UnloadUIPanel4MainTown");
        }
        else
        {
            UINotifyMgr.Remove<UIEnum_MainMenu>(SetMenuType);
            UINotifyMgr.Remove<int>(UI_LoadUIPanel);
            UINotifyMgr.Remove<int>(UI_UnloadUIPanel);
        }
    }

    /// <summary>
    /// The panel id is ignored; any load only triggers the top-panel check.
    /// </summary>
    void UI_LoadUIPanel(int panelID)
    {
        SetControllerEnable();
    }
    void UI_UnloadUIPanel(int uiholderInsid)
    {
        SetControllerEnable();
    }


    void Start()
    {
        // Sent in Start, after Awake has set the instance and registered the handlers, so
        // listeners can reach both.
        UINotifyMgr.Broadcast("UI_MainTownSpawn");
    }
   

    UIHolder uiholder;
    public void SetUIGo(UIEnum_MajorMenu typ, int uigoinsid)
    {
        // Only the first call for a type counts; the type is recorded even when the holder lookup
        // then fails, so later calls for that type do nothing.
        if (!allUIGos.ContainsKey(typ))
        {            
            allUIGos.Add(typ,uigoinsid);
			uiholder = UIHub.instance.GetHolder(uigoinsid);
            if (uiholder != null)
            {
                // Placing the label under the title root means SetMenuType's toggling of that root
                // also shows or hides the label.
                uiholder.transform.SetParent(UIHudText.instance.root_MainTownTitle.transform);
                uigoRT = uiholder.GetComponent<RectTransform>();
                if (uigoRT != null && !uiGoTrans.ContainsKey(uigoRT))
                {
                    // Needs an entry for typ in menuInfoPointList, because Find returns null when
                    // none matches.
                    _menuObj = menuInfoPointList.Find(i => i.typ == typ);
                    uiGoTrans.Add(uigoRT, _menuObj.infoPoint);
                }
            }
        }

    }
    public void UpdatePosition()
    {
        // isShow starts false, so nothing moves until a non-battle menu state has been set.
        if (!isShow) return;
        foreach (var co in moveWithCameraList)
        {
            co.UpdatePosition();
        }

        if (uiGoTrans.Count > 0)
        {
            foreach (var each in uiGoTrans)
            {
                // Unity's null check also skips labels or points that have been destroyed.
                if (each.Key != null && each.Value != null)
                {
                    each.Key.anchoredPosition = GetPopTxtPos(each.Value.position);
                }
            }
        }
       
    }

    private Vector2 GetPopTxtPos(Vector3 goPos)
    {
        Vector3 screenPosition;
        // Screen pixels are measured from the bottom-left; scaling them turns them into canvas
        // units, e.g. (640, 360) with scale 0.5 gives (320, 180).
        screenPosition = thisCamera.WorldToScreenPoint(goPos);

		return new Vector2 (screenPosition.x, screenPosition.y)* UIAdaptScreen.instance.GetScaleValue () ;
    }

    /// <summary>
    /// Returns null when the list is missing or no entry matches.
    /// </summary>
    public Transform GetInfoPointTrans(UIEnum_MajorMenu uiMenu)
    {
        if (menuInfoPointList != null)
        {
            foreach (var i in menuInfoPointList)
            {
                if (i.typ == uiMenu)
                {
                    return i.infoPoint;
                }
            }
        }
        return null;
    }

    bool isShow = false;
    void SetMenuType(UIEnum_MainMenu state)
    {
        // Battle hides the camera rig, the town view and the labels, and stops all position
        // updates.
        if (state == UIEnum_MainMenu.Battle)
        {
            camCon.SetActive(false);
            view.SetActive(false);
            UIHudText.instance.root_MainTownTitle.SetActive(false);
            isShow = false;
        }
        else
        {
            camCon.SetActive(true);
            view.SetActive(true);
            // Only the Major state lets the camera be dragged; other non-battle states show a
            // fixed town, and SetEnable also clears any drag momentum.
            camController.SetEnable(state == UIEnum_MainMenu.Major);
            UIHudText.instance.root_MainTownTitle.SetActive(state == UIEnum_MainMenu.Major);
            isShow = true;
        }
    }

    void SetControllerEnable()
    {
        if (!isShow) return;
        UIEnum_Special topPanel = (UIEnum_Special)UIHub.instance.GetHolderToppest();
        // When the top panel's value is 76, the method returns early and the controller keeps its
        // current state.
        if ((int)topPanel == 76) return;
        // The camera stays movable only while the main town itself is the topmost panel.
        bool isActivite = topPanel == UIEnum_Special.MainTown;
        if (camController != null)
        {
            camController.SetEnable(isActivite);
        }
    }
}
