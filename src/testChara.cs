/*
 * On-screen test harness for combat. OnGUI draws a draggable "Console" window, which scrolls the
 * current TestModePanel's buttons, plus two buttons for a basic attack and a skill cast. All GUI
 * is laid out in a 480x800 virtual space and scaled to the screen by a matrix built once in Start.
 * The static Instance is set in Start, so it is null before that.
 */
using UnityEngine;
using UnityEngine.UI;
using Utility;

using GameSystem.SkillSystem;
using GameSystem.ItemSystem;
using GameUI;

public class testChara : MonoBehaviour {
    private Matrix4x4 matrix;
    private Vector2 scrollPosition;

    private static testChara _instance;

    public int charaId = 1;
    public int charaLevel = 1;

    private GameSystem.Player player;

    private float windowHeight = 300;
    private Rect windowRect = new Rect(10, 10, 480, 300);
    
    private float virtualWidth = 480;
    private float virtualHeight = 800;

    public int skillId = 100;    //技能ID
    private float skillWidth = 60;
    private float skillPosY = 600;
    private float skillPosX = 400;
    private float skillLineH = 80;
    public Skill currentSkill;  //当前技能

    public static testChara Instance {
        get {
            return _instance;
        }
    }

    private TestModePanel _testPanel;
    public TestModePanel CurrentPanel {
        get {
            return _testPanel;
        }
        set {
            // Init runs only when a different panel is assigned, which clears and rebuilds its
            // buttons.
            if (_testPanel != value) {
                _testPanel = value;
                _testPanel.Init();
            }
        }
    }

	// Use this for initialization
	void Start () {
        _instance = this;

        // Example: on a 960x1600 screen the scale is (2, 2), so the skill button at (400, 600) is
        // drawn at (800, 1200).
        matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width / virtualWidth, Screen.height / virtualHeight, 1));

        InitNormalPage();

        BattleHUDManager.Instance.Init();
    }

    // 显示常规测试页面
    private void InitNormalPage() {
        if(_testPanel == null) {
            _testPanel = testMainPanel.Instance;
            _testPanel.Init();
        }
    }

    // 播放普通攻击动作
    public void Attack() {
        // player is assigned only in CastSkill, so Attack does nothing until a cast has run once.
        if(player != null) {
            player.Attack();
        }
    }

    // 播放当前技能
    public void CastSkill() {
        player = GameSystem.ActorManager.Instance.player;
        if(player != null && currentSkill != null) {
            // A clone from Clone() is cast at the target closest to the player, not currentSkill
            // itself.
            Skill skill = currentSkill.Clone();
            GameSystem.Character target = GameSystem.ActorManager.Instance.GetClosestTarget(player, skill);
            skill.Cast(player, target);
        }
    }
	
	void Update () {
        UpdateInput();
	}

    public void UpdateInput() {

    }

    void DoWindow(int windowId) {
        GUILayout.BeginVertical();

        if (CurrentPanel != null) {
            // The content rect's height comes from the panel's button lines, so the view scrolls
            // once buttons go past windowHeight.
            scrollPosition = GUI.BeginScrollView(new Rect(0, 20, 450, windowHeight), scrollPosition, new Rect(0, 20, 0, CurrentPanel.Height));
            if (CurrentPanel != null) {
                CurrentPanel.UpdateWindow();
            }
            GUI.EndScrollView();
        }

        GUILayout.EndVertical();
        // 让界面可以拖动
        GUI.DragWindow(new Rect(0, 0, 450, windowHeight));
    }

    void OnGUI() {
        // Set on every OnGUI call, because Unity resets GUI.matrix for each GUI pass.
        GUI.matrix = matrix;
        windowRect = GUI.Window(0, windowRect, DoWindow, "Console");

        if (GUI.Button(new Rect(skillPosX, skillPosY, skillWidth, skillWidth), "1")) {
            Attack();
        }

        if (GUI.Button(new Rect(skillPosX, skillPosY + skillLineH, skillWidth, skillWidth), "2")) {
            CastSkill();
        }
    }
}
