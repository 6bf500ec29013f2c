/*
 * Shows one guide step's text box at a configured position, with an optional confirm button and
 * backdrop mask. Init runs once, from Awake or the first SetInfo, and wires the button to
 * Module_Guide.instance.GoNextByGuideSelf. SetInfo then fills the text, position and mask for each
 * step, and HideAllUI hides the mask and the whole object.
 */
using System;
using WelriLix.Module.UI;
using UnityEngine;
using UnityEngine.UI;

namespace WelriLix.Module.Guide
{
    public class GuideDesc : MonoBehaviour
    {
        [SerializeField] private Text _desc;
        [SerializeField] private Button _knowBtn;

        [SerializeField] private Image _maskBg;
        RectTransform _rt;

        private Action onNextStep;

        private bool _hasInit;

        private void Awake()
        {
            Init();
        }

        void Init()
        {
            if (!_hasInit)
            {
                _rt = GetComponent<RectTransform>();
                
                if (_maskBg != null)
                {
                    _maskBg.gameObject.SetActive(false);
                    // The mask starts almost transparent. SetInfo sets the real alpha when the
                    // mask is shown.
                    _maskBg.color = new Color(0,0,0,0.01f);
                }
                
                // Module_Guide.instance must exist when Init runs, because the handler is bound to
                // it here.
                onNextStep += Module_Guide.instance.GoNextByGuideSelf;
                _knowBtn.onClick.AddListener(() => { NextStep(); });
                _hasInit = true;
            }
        }


        void NextStep()
        {
            if (onNextStep != null)
            {
                onNextStep();
            }
        }

        public void SetInfo(string desc, int content_confirm, Vector2 descPos,string content_style)
        {
            Init();
            _desc.text = desc; //content_describe
            _rt.anchoredPosition = descPos; //content_x,content_y
            // The configured position is divided by the screen scale rate, so (200, 100) at rate 2
            // becomes (100, 50).
            _rt.anchoredPosition /= UIAdaptScreen.instance.GetScaleRate();
            _knowBtn.gameObject.SetActive(content_confirm == 1); //content_confirm
            //模糊遮罩 当对应的确认按钮显示时，content_style可用
            if (content_confirm == 1)
            {
                _maskBg.gameObject.SetActive(true);
                // int.Parse throws FormatException for a non-numeric style. Style 1 gives a 0.75
                // black mask, and any other value gives a clear mask that stays active.
                if (int.Parse(content_style) == 1)
                {
                    _maskBg.color = new Color(0,0,0, 0.75f);
                }
                else
                {
                    _maskBg.color = new Color(0,0,0,0); //不使用遮罩，则透明
                }
            }
            else
            {
                _maskBg.gameObject.SetActive(false);
            }
        }

        public void HideAllUI()
        {
            if (_maskBg != null)
            {
                _maskBg.gameObject.SetActive(false);
            }

            if (gameObject != null)
            {
                gameObject.SetActive(false);
            }
        }
    }
}
