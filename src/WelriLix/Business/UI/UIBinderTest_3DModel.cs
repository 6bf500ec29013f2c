/*
 * A UI binder that shows a 3D model and passes click and drag input to it. Setting id stores the
 * value and then assigns a fixed number to the write-only bundleID property. That setter calls
 * updateRImg(1, value), releases any camera held before, and keeps the result only if it is a
 * ModelUICamera_New. A click plays Clip_Show with no delay, and a drag rotates the model by the
 * given amount.
 */
using UnityEngine;
using WelriLix.Module.Data;
using UnityEngine.UI;
using WelriLix.Module.UI.Model3D;

namespace WelriLix.Business.UI
{
    public class UIBinderTest_3DModel : WelriLix.Module.UI.UIBinder
    {
        WelriLix.Module.UI.Model3D.ModelUICamera_New mCam;

        private int _id;

        public UIBinderTest_3DModel(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {
        }

        public override void OnStart()
        {
            base.OnStart();
        }

        public override void OnEnd()
        {
        }

        int bundleID
        {
            set
            {
                // The previous camera is released only after the new one is obtained. If the
                // result is not a ModelUICamera_New, mCam becomes null and clicks and drags do
                // nothing.
                var u = this.updateRImg(1, value) as Module.UI.IUI3DModel;
                if (mCam != null)
                {
                    mCam.Release();
                }
                mCam = u as Module.UI.Model3D.ModelUICamera_New;
            }
        }
        public int id
        {
            get { return _id; }
            set
            {
                _id = value;
                // The value assigned here does not depend on id, so each set of id reruns the
                // bundleID setter with the same number.
                bundleID =1242;
            }
        }
        public void OnClickModel()
        {
            if (mCam != null)
            {                
                mCam.DoAnimation(AnimationGroup.ClipType2.Clip_Show, 0f);                
            }
        }
        public void OnDragModel(float rot)
        {
            if (mCam != null)
            {
                mCam.DoRotate(rot);
            }
        }
    }

}
