/*
 * Drives one speech bubble over a character. Init stores the text and timings, and TurnSpeak waits
 * out the delay through a TimeWatcher entry. DirectSpeak then hides the actor's other bubbles,
 * shows this one and schedules its end. Module_Bubble calls OnUpdate each frame, which eases the
 * bubble toward the actor's screen position and ends it once the actor Transform is gone. SetEnd
 * and SetClear cancel both timers and mark the actor not alive so the pool can reuse it: SetEnd
 * hides with animation, SetClear hides at once.
 */
using UnityEngine;
using GameSystem;
using WelriLix.Util.Timers;
using WelriLix.Util;
using WelriLix.Module.UI.HUDText;

namespace WelriLix.Module.Bubble
{
	public class BubbleActor
	{
		string content;

		float delay;

		float duration;

		Transform bubbleTrans;

		/// <summary>
		/// Appended to both timer keys so this actor's watchers do not collide with those of other
		/// instances.
		/// </summary>
		int hashCode;

		private bool _isAlive = true;

		public bool isAlive
		{
			get
			{
				return _isAlive;
			}
			private set
			{
				_isAlive = value;
			}

		}
		

		GameObject bubbleGo;

		public Transform actorTrans { get; private set; }

		bool _isShowing = true;

		public bool isShowing
		{
			get
			{
				return _isShowing;
			}
			private set
			{
				_isShowing = value;
			}
		}

		Vector3 transPos;

		public BubbleActor()
		{
			hashCode = GetHashCode();

			// Each actor creates its bubble object only here, and later reuse through Init keeps
			// the same object.
			bubbleGo = UIHudText.instance.SetBubble_New(Module_Bubble.instance.uiAsset);
		}

		public void Init(Transform actorTrans,string content,float delay,float duration)
		{
			this.actorTrans = actorTrans;

			this.content = content;

			this.delay = delay;

			// Sets how long the bubble stays before fading. With a duration of 2, delayToFadeout
			// of .1 and fadeoutAnimTime of .2, this leaves 1.7 seconds. Results at or below zero
			// become 0.1.
			this.duration = duration - Module_Bubble.instance.delayToFadeout - Module_Bubble.instance.fadeoutAnimTime;

			if (this.duration <= 0) this.duration = 0.1f;

			isAlive = true;

			// Starts hidden without animation, which also sets isShowing to false, so
			// EndOtherBubble skips this actor until it speaks.
			SetShow(false, false);
		}

		public void TurnSpeak()
		{
			if (delay > 0) {
				TimeWatcher.instance.AddWatcher ("Module_Bubble_DelayToSpeak" + hashCode, (uint)(delay * 1000), false, () => {
					TimeWatcher.instance.RemoveWatcher ("Module_Bubble_DelayToSpeak" + hashCode);

					DirectSpeak();
				}, true);
			} else {
				DirectSpeak();
			}
		}

		void DirectSpeak()
		{
			// Runs before showing, so this bubble is the only one left on screen for its actor.
			Module_Bubble.instance.EndOtherBubble(actorTrans,this);

			SetShow(true, true);

			if (WhenCharaTransDestroy()) return;

			if (duration > 0) {
				// Fires after the shown time plus the fade, for example 1700 + 200 = 1900 ms with
				// the values above, and then ends the bubble with the hide animation.
				TimeWatcher.instance.AddWatcher ("Module_Bubble_CompleteSpeak" + hashCode, (uint)(duration * 1000 + Module_Bubble.instance.fadeoutAnimTime * 1000), false, () => {
					TimeWatcher.instance.RemoveWatcher ("Module_Bubble_CompleteSpeak" + hashCode);

					SetEnd();
				}, true);

				if(bubbleGo != null){
					bubbleGo.GetComponent<RectTransform>().anchoredPosition = UIHudText.instance.GetScreenPos(actorTrans.position);
					bubbleGo.GetComponent<UText>().Init_Bubble(content);
				}
			}
		}

		bool WhenCharaTransDestroy()
		{
			if (isAlive && CheckCharacterDeadByTrans (actorTrans)) {
				SetEnd();

				return true;
			}

			return false;
		}

		public void OnUpdate()
		{
			if(WhenCharaTransDestroy()){
				return;
			}

			if (bubbleGo != null) {
				if (actorTrans != null && bubbleGo.gameObject.activeSelf) {
					transPos = actorTrans.position;

					Vector2 toPosition = UIHudText.instance.GetScreenPos(transPos) + Module_Bubble.instance.uiOffset;

					// Keeps the whole bubble inside the screen horizontally. With a width of 300,
					// x stays between 150 and Screen.width - 150.
					toPosition.x = Mathf.Clamp(toPosition.x,Module_Bubble.instance.bubbleWidth / 2, Screen.width - Module_Bubble.instance.bubbleWidth / 2);

					// Covers 70% of the remaining gap each frame, so moving from 0 toward 100
					// gives 70 and then 91.
					bubbleGo.GetComponent<RectTransform>().anchoredPosition += (toPosition - bubbleGo.GetComponent<RectTransform>().anchoredPosition)  * .7f;
				}
			}
		}

		bool CheckCharacterDeadByTrans(Transform trans)
		{
			// Unity's equality check treats a destroyed Transform as null, so a destroyed actor
			// also counts as dead here.
			if (trans == null) {
				return true;
			}

			return false;
		}

		void SetShow(bool isShow,bool withAnimation = true)
		{
			isShowing = isShow;

			if (bubbleGo != null) {
				if (isShow) {
					bubbleGo.gameObject.SetActive(true);

					bubbleGo.GetComponent<UText>().ShowBubble();
				} else {
					// The animated hide runs only on an active object, while the non-animated path
					// switches the object off immediately.
					if (withAnimation) {
						if (bubbleGo.gameObject.activeSelf) {
							bubbleGo.GetComponent<UText>().HideBubble();
						}
					}
					else{
						bubbleGo.gameObject.SetActive(false);
					}
				}
			}
		}

		public void SetEnd()
		{
			if (isAlive) {
				isAlive = false;
			}

			if (TimeWatcher.instance.ContainKey ("Module_Bubble_DelayToSpeak" + hashCode)) {
				TimeWatcher.instance.RemoveWatcher ("Module_Bubble_DelayToSpeak" + hashCode);
			}

			if (TimeWatcher.instance.ContainKey ("Module_Bubble_CompleteSpeak" + hashCode)) {
				TimeWatcher.instance.RemoveWatcher ("Module_Bubble_CompleteSpeak" + hashCode);
			}

			SetShow(false);
		}

		public void SetClear()
		{
			isAlive = false;

			if (TimeWatcher.instance.ContainKey ("Module_Bubble_DelayToSpeak" + hashCode)) {
				TimeWatcher.instance.RemoveWatcher ("Module_Bubble_DelayToSpeak" + hashCode);
			}

			if (TimeWatcher.instance.ContainKey ("Module_Bubble_CompleteSpeak" + hashCode)) {
				TimeWatcher.instance.RemoveWatcher ("Module_Bubble_CompleteSpeak" + hashCode);
			}

			SetShow(false, false);
		}
	}
}
