using UnityEngine;

namespace WelriLix.Module.UI
{
	/// <summary>
	/// Defines no behaviour; Start and Update have empty bodies.
	/// </summary>
	public class UIImg : MonoBehaviour {

		// Use this for initialization
		void Start () {	
		}

		/// <summary>
		/// Update is called every frame, if the MonoBehaviour is enabled.
		/// </summary>
		void Update () {
			
		}
	}
}
