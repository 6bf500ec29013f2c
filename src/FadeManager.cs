using UnityEngine;

/// <summary>
/// The screen fade between levels. FaderGame covers the game view in its colour: FadeOut takes
/// it to opaque, FadeIn back to clear, over the given seconds. The first use of Instance puts
/// the manager on an object that lives across scenes.
/// </summary>
public class FadeManager : MonoBehaviour
{
    public class Fader
    {
        public Color color = Color.black;

        /// <summary>
        /// 1 covers the view, 0 leaves it clear.
        /// </summary>
        public float alpha = 0f;

        public float duration = 1f;

        public bool IsFadeIn { get; private set; }

        public bool IsFading { get; private set; }

        public void FadeIn(float time, bool fromOpaque)
        {
            if (fromOpaque)
            {
                alpha = 1f;
            }
            duration = time;
            IsFadeIn = true;
            IsFading = true;
        }

        public void FadeOut(float time)
        {
            duration = time;
            IsFadeIn = false;
            IsFading = true;
        }

        public void Update(float deltaTime)
        {
            if (!IsFading)
            {
                return;
            }
            float step = duration > 0 ? deltaTime / duration : 1f;
            alpha = Mathf.Clamp01(IsFadeIn ? alpha - step : alpha + step);
            if (alpha <= 0f || alpha >= 1f)
            {
                IsFading = false;
            }
        }
    }

    private static FadeManager _instance;

    public static FadeManager Instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject go = new GameObject("FadeManager");
                DontDestroyOnLoad(go);
                _instance = go.AddComponent<FadeManager>();
            }
            return _instance;
        }
    }

    public float defaultDuration = 1f;

    /// <summary>
    /// Speed at which the fade colour eases to the one set without immediately.
    /// </summary>
    public float lerpSpeed = 10f;

    private Fader _faderGame = new Fader();

    private Color _targetColor = Color.black;

    public Fader FaderGame
    {
        get { return _faderGame; }
    }

    /// <summary>
    /// immediately: the fader takes the colour at once; otherwise it eases to it.
    /// </summary>
    public void SetFadeColor(Color color, bool immediately = true)
    {
        _targetColor = color;
        if (immediately)
        {
            _faderGame.color = color;
        }
    }

    public void FadeIn()
    {
        FadeIn(defaultDuration);
    }

    /// <summary>
    /// fromOpaque: start from a covered view rather than from where the fader is.
    /// </summary>
    public void FadeIn(float time, bool fromOpaque = false)
    {
        _faderGame.FadeIn(time, fromOpaque);
    }

    public void FadeOut()
    {
        _faderGame.FadeOut(defaultDuration);
    }

    void Update()
    {
        if (_faderGame.color != _targetColor)
        {
            _faderGame.color = Color.Lerp(_faderGame.color, _targetColor, Time.deltaTime * lerpSpeed);
        }
        _faderGame.Update(Time.deltaTime);
    }
}
