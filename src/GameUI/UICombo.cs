/*
 * Shows the player's combo count, listening to the combo hit and break events only while the
 * object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using GameSystem;

namespace GameUI
{
	public class UICombo : MonoBehaviour
	{
		public Text comboText;

		private Animator _animator;
		public Animator animator
		{
			get
			{
				if (_animator == null)
				{
					_animator = GetComponent<Animator>();
				}
				return _animator;
			}
		}

		#region -> Hook
		void OnEnable()
		{
			BindCallback();
		}

		void OnDisable()
		{
			UnBindCallback();
		}
		#endregion

		#region -> CallBack
		private void BindCallback()
		{
			// If there is no player at enable time, nothing is bound until the object is disabled
			// and enabled again.
			if (ActorManager.Instance.player != null)
			{
				ActorManager.Instance.player.combo.OnComboHit += OnComboHitCallback;
				ActorManager.Instance.player.combo.OnComboBreak += OnComboBreakCallback;
			}
		}

		private void UnBindCallback()
		{
			if (ActorManager.Instance.player != null)
			{
				ActorManager.Instance.player.combo.OnComboHit -= OnComboHitCallback;
				ActorManager.Instance.player.combo.OnComboBreak -= OnComboBreakCallback;
			}
		}

		private void OnComboHitCallback(object sender, ComboEventArgs args)
		{
			// Single hits are ignored, so the counter first appears at 2. For example, ComboHit 5
			// sets the text to "5", sets ComboCount to 5 and fires "Combo".
			if(args.ComboHit <= 1)
			{
				return;
			}
			comboText.text = string.Format("{0}", args.ComboHit);
			animator.SetInteger("ComboCount", args.ComboHit);
			animator.SetTrigger("Combo");
		}

		private void OnComboBreakCallback(object sender, ComboEventArgs args)
		{
			// Only the animator count is reset; the text keeps the last number.
			animator.SetInteger("ComboCount", 0);
		}
		#endregion

	}
}
