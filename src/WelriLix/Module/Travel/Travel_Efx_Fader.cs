/*
 * Fades a UI Image's alpha between transparent and opaque over a set duration, while its tint
 * eases toward fadeColor on each physics step. FadeIn and FadeOut set the starting alpha and the
 * direction. FixedUpdate moves the alpha and raises OnFadeIn or OnFadeOut at the end.
 * FadeOutThenIn chains a fade-out into a fade-in.
 */
using UnityEngine;
using UnityEngine.UI;


namespace WelriLix.Module.Travel
{
  public class Travel_Efx_Fader : MonoBehaviour
  {
    private bool isTransition = false;
    private bool isOutThenIn = false;
    public float duration = 1.0f;
    public bool isFadeIn = true;
    public float lerpSpeed = 10;
    public Image fadeImage;
    public event System.EventHandler OnFadeOut;
    public event System.EventHandler OnFadeIn;
    public Color imageColor;
    public Color fadeColor { private get; set; }

    private static Travel_Efx_Fader _instance;
    /// <summary>
    /// If no instance exists, creates a persistent object with a new fader; Start then reads
    /// fadeImage from that object's own components.
    /// </summary>
    public static Travel_Efx_Fader Instance
    {
      get
      {
        if (_instance == null)
        {
          GameObject fadeManager = new GameObject("FadeManager");
          _instance = fadeManager.AddComponent<Travel_Efx_Fader>();
          DontDestroyOnLoad(fadeManager);

        }
        return _instance;
      }
    }

    void Start()
    {
      _instance = this;
      fadeImage = GetComponent<Image>();
    }

    void FixedUpdate()
    {
      UpdateFadeColor();
      if (!isTransition)
        return;

      if (fadeImage == null)
        return;

      float a = fadeImage.color.a;
      // Alpha change per step. With duration 2 and a 0.02 s step, alpha moves 0.01, so a full fade
      // takes about 100 steps.
      float m = 1.0f / duration * Time.deltaTime;
      if (isFadeIn)
      {
        if (a > 0)
        {
          a -= m;

          if (a <= 0)
          {
            a = 0;
            isTransition = false;
            // The image is hidden once fully transparent; FadeIn and FadeOut enable it again.
            fadeImage.enabled = false;
            if (OnFadeIn != null)
            {
              OnFadeIn(this, null);
            }
          }

          fadeImage.color = new Color(imageColor.r, imageColor.g, imageColor.b, a);
        }
      }
      else
      {
        if (a < 1.0f)
        {
          a += m;
          if (a >= 1)
          {
            a = 1.0f;
            isTransition = false;
            // The chained fade-in reuses the same duration and starts before the OnFadeOut
            // handlers run.
            if (isOutThenIn)
            {
              FadeIn(duration);
              isOutThenIn = false;
            }


            if (OnFadeOut != null)
            {
              OnFadeOut(this, null);
            }
          }

          fadeImage.color = new Color(imageColor.r, imageColor.g, imageColor.b, a);
        }
      }
    }

    public void FadeIn(float time)
    {
      duration = time;
      isTransition = true;
      isFadeIn = true;

      if (fadeImage != null)
      {
        fadeImage.enabled = true;
        fadeImage.color = new Color(imageColor.r, imageColor.g, imageColor.b, 1.0f);
      }
    }

    public void FadeOut(float time)
    {
      duration = time;
      isTransition = true;
      isFadeIn = false;

      if (fadeImage != null)
      {
        fadeImage.enabled = true;
        fadeImage.color = new Color(imageColor.r, imageColor.g, imageColor.b, 0f);
      }
    }

    public void FadeOutThenIn()
    {
      FadeOut(1.0f);
      isOutThenIn = true;
    }

    public void UpdateFadeColor()
    {
      if (imageColor != fadeColor)
      {
        // Each call closes a fraction of the remaining gap. At lerpSpeed 10 and a 0.02 s step, it
        // closes 20 percent per step.
        imageColor = Color.Lerp(imageColor, fadeColor, Time.deltaTime * lerpSpeed);
      }
    }


    void testFade()
    {
      if (Input.GetKeyDown(KeyCode.A))
      {
        FadeIn(1.0f);
      }
      else if (Input.GetKeyDown(KeyCode.B))
      {
        FadeOut(1.0f);
      }
      else if (Input.GetKeyDown(KeyCode.C))
      {
        FadeOutThenIn();
      }
    }
  }
}
