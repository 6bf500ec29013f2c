using WelriLix.Util.Notify;
using PelriZo;
using UnityEngine;
using UnityEngine.EventSystems;
using RPGGame;
using UI;

/// <summary>
/// Placeholder component with no behaviour.
/// </summary>
public class UIEventsPetManager : MonoBehaviour
{
	private void Start()
	{
	}
	
	private void Update()
	{
	}
}
