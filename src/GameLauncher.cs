/*
 * Starts an asynchronous load of the GameLauncher level on Start and shows its progress on a
 * slider and a percent label. Half a second after loading completes, it hides the background.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using WelriLix.Module.UI;
using UnityEngine.UI;



public class GameLauncher : MonoBehaviour {

	public GameObject bg;
	public Slider slider;
	public Text text;

	private void Start()
	{
		LevelLoader.Instance.LoadLevelAsync("GameLauncher", progressCallback, completeCallback, true);
	}

	private void progressCallback(object sender, LevelLoadProgressEventArgs arg)
	{
		// Load progress fills only the first 30% of the bar. For example, progress 0.5 sets the
		// slider to 0.15 and the label to "15%", because the int cast truncates.
		slider.value = arg.Progress * 0.3f;
		int percent = (int)(arg.Progress * 30);
		text.text = percent.ToString() + "%";
	}

	private void completeCallback(object sender, LevelLoadCompleteEventArgs arg)
	{
        Utility.JobSystem.Job.Make(DisableSelf());
	}

	IEnumerator DisableSelf()
	{
		yield return new WaitForSeconds(0.5f);
		if (bg != null)
		{
			bg.SetActive(false);
		}
	}
}
