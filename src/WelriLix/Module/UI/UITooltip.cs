/*
 * Turns press and release on a referenced object into tooltip events. Awake hooks UIEventListener
 * down and up handlers. Each handler sets the UI state, then sends the host holder instance id,
 * the pressed flag and the object through onCallEvent with the current event id.
 */
using UnityEngine;
using UnityEngine.UI;

namespace WelriLix.Module.UI
{
		public class UITooltip : UIActionBase 
	{
		[SerializeField]
		private GameObject obj;

		private void Awake()
		{
			if (obj == null)
			{
					Debug.LogError ("Don't forget to set game object to 'btnObj' reference! / game object name : " + gameObject.name);

			}
			else
			{
				UIEventListener.Get(obj.gameObject).onDown = MouseDown;
			UIEventListener.Get(obj.gameObject).onUp = MouseUp;
			}
		
		}

		void OnAction (bool isDown) {
			if(onCallEvent!=null)
				onCallEvent(curEventID, new object[]{hostHolderInsID,isDown,obj.gameObject});
		}

		void MouseDown(GameObject go)
		{		
			SetStateType (UIStateType.MouseDown);
			OnAction (true);
		}
		void MouseUp(GameObject go)
		{

			SetStateType (UIStateType.MouseUp);			
			OnAction (false);
		}

		/// <summary>
		/// Enabling or disabling also switches the Button component on obj.
		/// </summary>
		protected override void SetEnable (bool isEnable)
		{
			base.SetEnable (isEnable);
			obj.GetComponent<Button>().enabled = isEnable;
		}

		// Update is called once per frame
		private void Update () {
		
		}
	}
}
