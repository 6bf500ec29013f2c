using UnityEngine;
using UnityEngine.UI;

namespace GameUI
{
    /// <summary>
    /// Gold counter the flying coins add to when they arrive.
    /// </summary>
    public class UICurrency : MonoBehaviour
    {
        [SerializeField]
        private Text goldText = null;
        private int gold = 0;

        public void AddGold(int num)
        {
            gold += num;
            if (goldText != null)
            {
                goldText.text = gold.ToString();
            }
        }
    }
}
