/*
 * Shows one buff in the special buff list: its icon, name and remaining time, refreshed every
 * frame from the buff it holds. BuffPanel creates it through SetupBuff, raises and lowers
 * StackCount, and clears buff before pooling it.
 */
using UnityEngine;
using UnityEngine.UI;
using GameSystem.SkillSystem;
namespace GameUI
{
	public class SpecialBuffIcon : MonoBehaviour
	{
		public Image image;
		public Text buffDes;
		public Text buffLeftTime;

		private Buff _buff;
		public Buff buff
		{
			get
			{
				return _buff;
			}
			set
			{
				_buff = value;
            }
		}
        RectTransform _rectTransform;
        public RectTransform rectTransform
        {
            get
            {
                if (_rectTransform == null)
                {
                    _rectTransform = this.gameObject.GetComponent<RectTransform>();
                }
                return _rectTransform;
            }
        }
        int _stackCount;
        public int StackCount
        {
            set{ _stackCount = value; }
            get{ return _stackCount; }
        }
        /// <summary>
        /// The size comes from the image's rect rather than this object's rect, and BuffPanel uses
        /// it for layout.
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
            get {
                return this.image.rectTransform.rect.height;
            }
        }
		void Update()
		{
            UpdateBuff();
            // A negative stack count destroys the object outright instead of returning it to the
            // pool.
            if (StackCount < 0)
            {
                Destroy(this.gameObject);
            }
        }

		public void SetupBuff(Buff buf)
		{
			this.buff = buf;
            // A null buff leaves the previous sprite, texts and StackCount unchanged.
            if (buff == null)
            {
                return;
            }
            StackCount = 1;
            this.image.sprite = WelriLix.Module.UI.UIHub.instance.LoadSprite(buff.IconName);
            UpdateBuff();
        }
        void UpdateBuff()
        {
            if (this.buff == null)
            {
                return;
            }
            this.buffDes.text = this.buff.Name;
            // Formats to two decimals, then swaps the decimal point for an apostrophe, so 12.345
            // becomes "12.35" and then "12'35".
            string timeStr = string.Format("{0:F2}", this.buff.TimeLeft);
            timeStr = timeStr.Replace(".","\'");
            buffLeftTime.text = timeStr;
		}

	}
}
