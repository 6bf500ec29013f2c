/*
 * A text label that stops catching raycasts, can add a Shadow if none exists, and sets its string
 * through SetName.
 */
using UnityEngine;
using UnityEngine.UI;

namespace WelriLix.Module.UI
{
	[RequireComponent(typeof(Text))]
	public class UITxt : MonoBehaviour,IName
	{
		[SerializeField]
		bool isShadow=false;

		UnityEngine.UI.Shadow shadow;
		void Awake(){
		GetComponent<Text>().raycastTarget = false;

		if (isShadow) {
			
			shadow = GetComponent<Shadow> ();
			if (shadow == null) {
				shadow = gameObject.AddComponent<Shadow> ();
			}
		}
		}
		public void SetName(string name)
		{
		GetComponent<Text>().text = name;
		}


	}
}//end of namespace
