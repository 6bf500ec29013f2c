/*
 * Global debug switches and settings held in static fields, which console commands and other code
 * read and change. It also scales GUI drawing from a 480 by 800 virtual layout to the real screen,
 * rebuilding the scale matrix only when GameManager reports a new screen size. GameSpeed sets
 * Time.timeScale.
 */
using UnityEngine;
using GameSystem;

public class GameDebug
{
    /// <summary>
    /// Enemy spawning, auto attack and skill condition checks start on; every display toggle starts
    /// off.
    /// </summary>
    private static bool _isSpawnEnemy = true;
    private static bool _isAutoAttack = true;
    private static bool _skillCondition = true;
    private static bool _showJobStats = false;
    private static bool _showBuff = false;
    private static bool _showCharaInfo = false;
    private static bool _showAI = false;
    private static bool _showCD = false;
	
	private static bool _disableRandomDamage = false;

    //test combo ability value limit
    private static int _comboLimit = 0;

     /// <summary>
     /// Backed by the public _cheatOpen field declared further down.
     /// </summary>
     public static int CheatOpen
    {
        set { _cheatOpen = value; }
        get { return GameDebug._cheatOpen; }
    }

    public static bool IsSpawnEnenmy
    {
        set { _isSpawnEnemy = value; }
        get { return _isSpawnEnemy; }
    }

    public static bool IsAutoAttack
	{
		set { _isAutoAttack = value; }
		get { return _isAutoAttack; }
	}

    public static bool CheckSkillCondition
    {
        set { _skillCondition = value; }
        get { return _skillCondition; }
    }

    public static int ComboLimit
    {
        set { _comboLimit = value; }
        get { return _comboLimit; }
    }

    public static bool ShowJobStats
    {
        set { _showJobStats = value; }
        get { return _showJobStats; }
    }

    public static bool ShowBuff 
    {
        set { _showBuff = value; }
        get { return _showBuff; }
    }

    public static bool ShowCharaInfo
    {
        set { _showCharaInfo = value; }
        get { return _showCharaInfo; }
    }

    public static bool ShowAI
    {
        set { _showAI = value; }
        get { return _showAI; }
    }

    public static bool ShowCD
    {
        set { _showCD = value; }
        get { return _showCD; }
    }

    /// <summary>
    /// Virtual GUI resolution that GUI coordinates are written against.
    /// </summary>
    public static float virtualWidth = 480.0f;
    public static float virtualHeight = 800.0f;

    public static int _screenWidth;
    public static int _screenHeight;

    private static Matrix4x4 _matrix = Matrix4x4.identity;

    public static int ScreenWidth
    { 
        set { _screenWidth = value; }
        get { return _screenWidth; }
    }

    public static int ScreenHeight
    {
        set { _screenHeight = value; }
        get { return _screenHeight; }
    }

    public static float _gameSpeed = 1.0f;

    public static float GameSpeed
    {
        // Time.timeScale is reassigned on every set, even when the value has not changed.
        set
        {
            if (_gameSpeed != value)
            {
                _gameSpeed = value;
            }
            Time.timeScale = _gameSpeed;
        }

        get { return _gameSpeed; }
    }

	public static bool DisableRandomDamage
	{
		set { _disableRandomDamage = value; }
		get { return _disableRandomDamage; }
	}

    public static int _cheatOpen = 0;
    public static Matrix4x4 matrix
    {
        get
        {
            // The matrix is rebuilt on the first read, when the screen size changes, or whenever
            // the cached one is identity; a 960 by 1600 screen gives a scale of 2 by 2. A 480 by
            // 800 screen yields identity, so at that size the matrix is rebuilt on every read.
            if (ScreenWidth != GameSystem.GameManager.ScreenWidth ||
                ScreenHeight != GameSystem.GameManager.ScreenHeight || _matrix == Matrix4x4.identity)
            {
                ScreenWidth = GameSystem.GameManager.ScreenWidth;
                ScreenHeight = GameSystem.GameManager.ScreenHeight;

                _matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity,
                                        new Vector3(ScreenWidth / virtualWidth, ScreenHeight / virtualHeight, 1.0f));
            }

            return _matrix;
        }
    }

    public static void SwitchDebugLog(bool flag)
    {
        // Turns all Debug logging on or off through the default logger.
        Debug.logger.logEnabled = flag;  
    }

    public static void ApplyGUIMatrix()
    {
        // GUI drawn after this call in virtual 480 by 800 coordinates is scaled to the real
        // screen.
        GUI.matrix = matrix; 
    }

    public static void BeginSample(string name)
    {
    }

    public static void BeginSample(string name, UnityEngine.Object targetObject)
    {
    }

    public static void EndSample()
    {
    }
}
