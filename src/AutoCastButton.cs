/*
 * Toggles and displays the player's auto-cast-skill flag, for an AI_Normal brain only. Start hooks
 * the player's AI change, either directly or after OnPlayerInited when no player exists yet, and
 * also hooks the game-mode start. An AI change subscribes to that AI's auto-cast change; that
 * event and mode start both redraw the button from AutoCastSkill. A click flips the flag and
 * redraws at once, and every redraw goes through SetupButton, which also writes the value into the
 * settings. Any AI that is not AI_Normal is ignored.
 */
using UnityEngine;
using UnityEngine.UI;
using WelriLix.Module.UI;
public class AutoCastButton : MonoBehaviour
{
	public GameObject autoText;
	public GameObject cancelText;

	private UIStateVisual stateVisual;
	void Start()
	{
		stateVisual = GetComponent<UIStateVisual>();

		// The player may not exist yet when the UI starts, so the AI-change subscription is
		// deferred to OnPlayerInited.
		if (GameSystem.ActorManager.Instance.player == null)
		{
			GameSystem.ActorManager.Instance.OnPlayerInited += OnPlayerInitedCallback;
		}
		else
		{
			GameSystem.ActorManager.Instance.player.OnAIChange += Player_OnAIChangeCallback;
		}
		GameSystem.GameRoot.Instance.OnCurrentGameModeStart += OnCurrentGameModeStartCallback;
	}

	private void OnCurrentGameModeStartCallback(object sender, GameModeEventArgs e)
	{
		if (GameSystem.ActorManager.Instance.player.AI is AISystem.AI_Normal)
		{
			SetupButton((GameSystem.ActorManager.Instance.player.AI as AISystem.AI_Normal).AutoCastSkill);
		}
	}

	private void Player_OnAIChangeCallback(object sender, AIChangeEventArgs e)
	{
		if (GameSystem.ActorManager.Instance.player.AI is AISystem.AI_Normal)
		{
			(GameSystem.ActorManager.Instance.player.AI as AISystem.AI_Normal).OnAutoCastSkillChange += OnAutoCastSkillChangeCallback;
		}
	}

	private void OnPlayerInitedCallback(object sender, System.EventArgs e)
	{
		// Removing before adding keeps the handler registered once, even if OnPlayerInited fires
		// more than once for the same player.
		GameSystem.ActorManager.Instance.player.OnAIChange -= Player_OnAIChangeCallback;
		GameSystem.ActorManager.Instance.player.OnAIChange += Player_OnAIChangeCallback;
	}

	private void OnAutoCastSkillChangeCallback(object sender, AISystem.AutoCastSkillChangeEventArgs e)
	{
		if (GameSystem.ActorManager.Instance.player.AI is AISystem.AI_Normal)
		{
			SetupButton((GameSystem.ActorManager.Instance.player.AI as AISystem.AI_Normal).AutoCastSkill);
		}
	}

	public void OnClickAutoCast()
	{
        // The guide step tied to this button advances before the toggle, whether or not the AI is
        // AI_Normal.
        WelriLix.Module.Guide.Module_Guide.instance.GoNext(WelriLix.Business.UI.UIPanelType.BattleMain.ToString(), "Btn_AutoSkill");

        if (GameSystem.ActorManager.Instance.player.AI is AISystem.AI_Normal)
		{
			(GameSystem.ActorManager.Instance.player.AI as AISystem.AI_Normal).AutoCastSkill = !(GameSystem.ActorManager.Instance.player.AI as AISystem.AI_Normal).AutoCastSkill;
			SetupButton((GameSystem.ActorManager.Instance.player.AI as AISystem.AI_Normal).AutoCastSkill);
		}
	}

	/// <summary>
	/// cancelText shows while auto-cast is on and autoText while it is off, so autoCast true hides
	/// autoText. Null references are skipped, so either label is optional.
	/// </summary>
	private void SetupButton(bool autoCast)
	{
		WelriLix.Business.UI.Feature_Settings.SetSetting_SkillAuto(autoCast);
		if(cancelText != null)
		{
			cancelText.SetActive(autoCast);
		}
		if(autoText != null)
		{
			autoText.SetActive(!autoCast);
		}
		if(stateVisual != null)
		{
			stateVisual.PlayFrameAnimEff(autoCast);
		}
	}
}
