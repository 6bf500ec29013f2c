/*
 * A Unity component whose Start and Update methods do nothing.
 */
using WelriLix.Util.Notify;
using UnityEngine;
using UnityEngine.EventSystems;

public class UIEventsPetManager : MonoBehaviour
{
	private void Start()
	{
	}
	
	private void Update()
	{
	}
}
