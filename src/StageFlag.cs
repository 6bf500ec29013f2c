/*
 * Plays the stage banner animation. Start stops the animator and subscribes to the single-player
 * OnStageShowBegin event. That handler fills the stage text from message 4901 with the stage's
 * display level, then replays the animation at speed 1 with IsFightBoss false. The boss and PVP
 * jobs replay the same animator after a delay with their own flag values.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Utility.JobSystem;
using GameSystem;

public class StageFlag : MonoBehaviour
{
	//动画控制器
	private Animator _animator;
	public Text StageText;

	public Image flagImage; //旗幟

	public Text BossText;
	public Text BossName;

	private Animator animator
	{
		get
		{
			if (_animator == null)
			{
				_animator = this.GetComponent<Animator>();
			}
			return _animator;
		}
	}
	void Start()
	{
		animator.Stop();
        // Missing inspector references fall back to the first child Text and to this object's
        // Image.
        if (StageText == null)
        {
            StageText = base.GetComponentInChildren<Text>();
        }

		if (flagImage == null)
		{
			flagImage = this.GetComponent<Image>();
		}

        GameModeSingleplay.Instance.OnStageShowBegin += OnStageShowBeginCallback;

	}

    void OnDestroy()
    {
        if (GameModeSingleplay.instance != null)
        {
            GameModeSingleplay.instance.OnStageShowBegin -= OnStageShowBeginCallback;
        }
    }

    void OnFightBossCallback(object sender,System.EventArgs e)
	{
		Job.Make(FightBossShowJob());
	}

	IEnumerator FightBossShowJob()
	{
		this.gameObject.SetActive(true);

		// A fixed 0.5 s wait after activation comes before the text is set and the animation
		// restarts.
		yield return new WaitForSeconds(0.5f);
		string stageName = DataParserHelper.getMessage(4902);
		StageText.text = stageName;
		flagImage.rectTransform.localScale = Vector3.one;

		flagImage.enabled = true;
		animator.enabled = true;
		animator.Rebind();
        animator.SetBool("IsFightBoss", true);
	}

    public void OnShakeCameraTiming()
    {
        //shake camera
        CameraManager.Instance.ShakeCamera(ScreenShake.SHAKEMODE.PERLIN_SHAKE, 0.3f, 40, 1);
    }

   void OnStageShowBeginCallback(object sender,System.EventArgs args)
	{
        string message = DataParserHelper.getMessage(4901);
		// Every "%num%" is replaced, so DisplayLevel 12 turns "%num%" into "12".
		message = message.Replace("%num%",GameSystem.StageManager.Instance.CurrentStage.DisplayLevel.ToString());

		StageText.text = message;
		flagImage.enabled = true;
		flagImage.rectTransform.localScale = Vector3.one;
		animator.enabled = true;
		animator.Rebind();
		// Sets "speed" back to 1; EndAnimationBehaviour sets this same float to 0 when a state
		// using it is entered.
		animator.SetFloat("speed", 1);
        animator.SetBool("IsFightBoss", false);
    }

    private IEnumerator ShowPVPResultJob()
    {
        // Waits 2 s, then replays the banner without changing the text.
        yield return new WaitForSeconds(2.0f);
        
        flagImage.rectTransform.localScale = Vector3.one;
        flagImage.enabled = true;
        animator.enabled = true;
        animator.Rebind();
        animator.SetBool("IsFightBoss", false);
    }
}
