/*
 * Shows a boss-fight banner when either the single-player or the guild-raid mode raises
 * OnFightBoss. The banner object starts hidden and is activated by the event. A job then waits
 * delayShow, restarts the animator and fires "Play". After a further soundDelay it plays the
 * sound, but only when BattleManager.ShowOfflineResult is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Utility.JobSystem;

public class BossFlag : MonoBehaviour
{
	[SerializeField]
	private GameObject gameObj;
	private Animator animator;

	[SerializeField]
	private float delayShow = 0.5f;

    
    public float soundDelay = 0.6f;//音效延遲
    public string soundEvent = "event:/ui/ui_fight_boss";//音效路徑



    void Awake()
	{
		// The animator lives on gameObj, not on this object, so gameObj must be assigned in the
		// inspector.
		animator = gameObj.GetComponent<Animator>();

		GameSystem.GameModeSingleplay.Instance.OnFightBoss += OnFightBossCallback;
        GameSystem.GameModeGuildRaid.Instance.OnFightBoss += OnFightBossCallback;
        gameObj.SetActive(false);
	}

	void OnDestroy()
	{
		if (GameSystem.GameModeSingleplay.instance != null)
		{
			GameSystem.GameModeSingleplay.instance.OnFightBoss -= OnFightBossCallback;
		}
        if (GameSystem.GameModeGuildRaid.instance != null)
        {
            GameSystem.GameModeGuildRaid.instance.OnFightBoss -= OnFightBossCallback;
        }
    }

	private void OnFightBossCallback(object sender, System.EventArgs e)
	{
		if (!gameObj.activeSelf)
		{
			gameObj.SetActive(true);
		}
		Job.Make(FightBossShowJob());
	}

	private IEnumerator FightBossShowJob()
	{
		yield return new WaitForSeconds(delayShow);
		// Rebind resets the animator to its default state, so the trigger replays from the start
		// even after an earlier show; each event starts its own job.
		animator.Rebind();
		animator.SetTrigger("Play");
        // With the default values, the sound check runs 0.5 + 0.6 = 1.1 s after the event.
        yield return new WaitForSeconds(soundDelay);
        if (GameSystem.BattleManager.Instance.ShowOfflineResult)
        {
            AudioManager.Instance.PlaySE(soundEvent, Vector3.zero);
        }
    }

}
