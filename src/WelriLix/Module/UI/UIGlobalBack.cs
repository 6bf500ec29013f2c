/*
 * Subscribes CollectUIHolders to the "ui_open_holder" event through UINotifyMgr in Awake and
 * removes it in OnDestroy. Ids that CheckSatisfy accepts are pushed onto a stack.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace WelriLix.Module.UI {
	public class UIGlobalBack : MonoBehaviour {

		private Stack<int> holders = new Stack<int>();
	
		// Use this for initialization
		void Awake () {
			HandleEvents (true);
		}

		/// <summary>
		/// UINotifyMgr keeps the delegate in a static dictionary, so without this removal a
		/// destroyed component would stay registered.
		/// </summary>
		void OnDestroy() {
			HandleEvents(false);
			holders.Clear ();
		}

		// Eventbind
		public void HandleEvents(bool isAdd) {
			if (isAdd) {
				UINotifyMgr.Register<int> (CollectUIHolders,"ui_open_holder");
			} else {
				UINotifyMgr.Remove<int> (CollectUIHolders);
			}
		}

		private void CollectUIHolders(int holderid) {
			if (CheckSatisfy (holderid)) {
				holders.Push (holderid);
			}
		}

		private bool CheckSatisfy(int holderid) {
			return false;
		}

		// Use this for initialization
		void Start () {
		}
		
		// Update is called once per frame
		void Update () {
		
		}
	}
}
