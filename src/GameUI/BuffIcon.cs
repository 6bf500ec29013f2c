/*
 * Shows one buff as a UI icon. SetupBuff assigns the buff, resets StackCount to 1 and loads both
 * sprites, and Update then refreshes the display every frame through UpdateBuff. With one stack,
 * the mask fill follows elapsed time and the stack label is hidden. With more stacks, the label
 * shows the count and the fill is cleared.
 */
using GameSystem.SkillSystem;
using WelriLix.Module.UI;
using WelriLix.Util.Log;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace GameUI
{
	public class BuffIcon: MonoBehaviour
	{
		public UnityEngine.UI.Image image;

		public UnityEngine.UI.Image imageMask;

		public UnityEngine.UI.Text stackText;

		private Buff _buff;

		public Buff buff
		{
			get
			{
				return this._buff;
			}
			set
			{
				this._buff = value;
			}
		}

		private RectTransform _rectTransform;

		public RectTransform rectTransform
		{
			get
			{
				// Looks up the RectTransform on first access and caches it for later calls.
				if (this._rectTransform == null)
				{
					this._rectTransform = base.gameObject.GetComponent<RectTransform>();
				}
				return this._rectTransform;
			}
		}

		private int _stackCount;

		public int StackCount
		{
			get
			{
				return this._stackCount;
			}
			set
			{
				this._stackCount = value;
			}
		}

		/// <summary>
		/// Sizes come from the image's rect, not from this object's own RectTransform.
		/// </summary>
		public float width
		{
			get
			{
				return this.image.rectTransform.rect.width;
			}
		}

		public float height
		{
			get
			{
				return this.image.rectTransform.rect.height;
			}
		}

		/// <summary>
		/// UpdateBuff runs before the check and skips a null buff. The icon destroys itself once
		/// StackCount goes negative.
		/// </summary>
		private void Update()
		{
			this.UpdateBuff();
			if (this.StackCount < 0)
			{
				UnityEngine.Object.Destroy(base.gameObject);
			}
		}

		public void SetupBuff(Buff buf)
		{
			this.buff = buf;
			if (this.buff == null)
			{
				return;
			}
			this.StackCount = 1;
			this.image.sprite = UIHub.instance.LoadSprite(this.buff.IconName);
			this.imageMask.sprite = this.buff.Icon;
			this.UpdateBuff();
		}

		private void UpdateBuff()
		{
			if (this.buff == null)
			{
				return;
			}
			if (this.StackCount <= 1)
			{
				this.stackText.gameObject.SetActive(false);
				// Fraction of the duration already elapsed; for example, Duration 10 and TimeLeft
				// 4 give (10 - 4) / 10 = 0.6.
				float fillAmount = (this.buff.Duration - this.buff.TimeLeft) / this.buff.Duration;
				this.imageMask.fillAmount = fillAmount;
			}
			else
			{
				this.stackText.gameObject.SetActive(true);
				this.stackText.text = DataParserHelper.getMessage(4357) + this.StackCount;
				this.imageMask.fillAmount = 0f;
			}
		}
	}
}
