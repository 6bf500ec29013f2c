/*
 * Shows and hides UI panels kept in dictionaries of UIHolder keyed by instance id, going through
 * ToggleItem. ToggleItem keeps the GameObject's active state and UIHolder.isLogicShow in step.
 * When a UIStateAnimator takes the transition, hiding waits until its callback runs.
 */
namespace WelriLix.Module.UI {
	using System.Collections.Generic;
	using UnityEngine;

	public static class UIGameObject {

		public static void ToggleAll(Dictionary<int,UIHolder> gameObjDict,bool isActive) {
			// The loop runs over a copy of the values, so it is unaffected if the dictionary
			// changes while items are toggled.
			List<UIHolder> holderList = new List<UIHolder> (gameObjDict.Values);
			foreach (var holder in holderList) {
				if (holder != null && !holder.isEmbed) {
					ToggleItem (holder.gameObject, isActive);
				}
			}
		}

		public static void ShowPanel(Dictionary<int,UIHolder> gameObjDict,int instanceID) {
			UIHolder holder = null;
			// An unknown id or a destroyed holder makes this a silent no-op.
			if (gameObjDict.TryGetValue (instanceID, out holder)) {
				if (holder != null && holder.gameObject != null) {
					holder.GetBinder().Toggle3DModel(true);
					holder.ToggleDialogBg(true);
					ToggleItem (holder.gameObject, true);
				}
			}
		}

		public static void HidePanel(Dictionary<int,UIHolder> gameObjDict,int instanceID) {
			UIHolder holder = null;
			if (gameObjDict.TryGetValue (instanceID, out holder)) {
				if (holder != null && holder.gameObject != null) {
					holder.GetBinder().Toggle3DModel(false);
					holder.ToggleDialogBg(false);
					ToggleItem (holder.gameObject, false);
				}
			}
		}

		public static void ToggleItem(GameObject go,bool isActive){
			if (go == null) {
				return;
			}
				
			// On an active object the animator may hold the change. If Play returns true, a hide
			// is deferred to its completion callback. A show needs no further work because the
			// object is already active.
			if (go.activeSelf) {
				var hold = false;
				var anim = go.GetComponent<UIStateAnimator> ();
				if (anim != null) {
					hold = anim.Play (isActive ? UIStateType.Show : UIStateType.Hide, delegate {
						if (!isActive) {
							// Unity objects destroyed during the animation compare equal to null,
							// and this check skips them.
							if (go != null) {
								go.SetActive (false);
								if(go.GetComponent<UIHolder>() != null) {
									go.GetComponent<UIHolder>().isLogicShow = false;
								}
							}
						}
					});
				}

				if (!hold) {
					go.SetActive (isActive);
					if (go.GetComponent<UIHolder> () != null) {
						go.GetComponent<UIHolder> ().isLogicShow = isActive;
					}
				}
			} else {
				if (isActive) {
					go.SetActive (true);
					var anim = go.GetComponent<UIStateAnimator> ();
					if(anim != null) {
						anim.Play (UIStateType.Show,null);
					}

					if (go.GetComponent<UIHolder> () != null) {
						go.GetComponent<UIHolder> ().isLogicShow = true;
					}
				}else{
					if (go.GetComponent<UIHolder> () != null) {
						go.GetComponent<UIHolder> ().isLogicShow = false;
					}
				}
			}
		}
	}
}
