using UnityEngine;
using UnityEngine.UI;

namespace WelriLix.Module.UI.HUDText
{
    /// <summary>
    /// A HUD text: a skill tip with its time bar, or a speech bubble.
    /// </summary>
    public class UText : MonoBehaviour
    {
        [SerializeField]
        private Text txt;
        [SerializeField]
        private Slider progress;
        [SerializeField]
        private GameObject enemyMark;

        public void SetText(string content, bool isEnemy)
        {
            Txt().text = content;
            if (enemyMark != null) enemyMark.SetActive(isEnemy);
        }

        /// <summary>
        /// The share of the time left, 1 to 0.
        /// </summary>
        public void SetProgress(float rate)
        {
            if (progress != null) progress.value = rate;
        }

        public void Init_Bubble(string content)
        {
            Txt().text = content;
        }

        public void ShowBubble()
        {
            gameObject.SetActive(true);
        }

        public void HideBubble()
        {
            gameObject.SetActive(false);
        }

        Text Txt()
        {
            if (txt == null) txt = UIHolder.GetOrAdd<Text>(gameObject);
            return txt;
        }
    }
}
