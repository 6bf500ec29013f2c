/*
 * Scene singleton that parents cutscene emoji objects under configured left or right anchor
 * objects and resets their placement.
 */
using UnityEngine;
using System.Collections.Generic;

namespace WelriLix.Module.Cutscene
{
	public class CutsceneAvatarSpeakInfoPoint : MonoBehaviour {

		[SerializeField]
		List<GameObject> leftEmojiPos;

		[SerializeField]
		List<GameObject> rightEmojiPos;

		public static CutsceneAvatarSpeakInfoPoint instance;

		void Awake () {
			instance = this;
		}

		void Start () {
		}

		void Update () {
		}

		public void SetEmojiPos(CutsceneEmojiTyp typ,GameObject emoji,int posID)
		{
			if (typ == CutsceneEmojiTyp.L) {
				// posID is 1-based, so 1 picks the first anchor. A value of 0 or one past the end
				// of the list leaves the parent unchanged.
				if (posID >= 1 && leftEmojiPos.Count >= posID) {
					emoji.transform.SetParent (leftEmojiPos [posID - 1].transform);
				}
			} else if (typ == CutsceneEmojiTyp.R) {
				if (posID >= 1 && rightEmojiPos.Count >= posID) {
					emoji.transform.SetParent (rightEmojiPos [posID - 1].transform);
				}
			}

			// Applied even when no anchor was chosen, and the emoji needs a RectTransform.
			emoji.transform.localScale = Vector3.one;
			emoji.GetComponent<RectTransform> ().anchoredPosition = Vector3.zero;
		}
	}
}
