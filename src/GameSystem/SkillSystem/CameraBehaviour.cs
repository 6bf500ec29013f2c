/*
 * Shakes the camera as a skill step and finishes only when CameraManager raises OnShakeEnd. The
 * type, duration, speed and magnitude load from asset int slot 0 and float slots 0 to 2. The field
 * defaults of 0.7, 50 and 0.8 hold only until InitWithAsset overwrites them. For any type other
 * than Shake, DoPerform starts nothing and raises no finish event itself.
 */
using WelriLix.Util.Notify;
using UnityEngine;

#pragma warning disable
namespace GameSystem.SkillSystem
{
    public class CameraBehaviour : SkillBehaviour
    {
        private CameraBehaviourType _behaviourType;
        private float _duration = 0.7f;
        private float _speed = 50;
        private float _magnitude = 0.8f;

        public CameraBehaviour()
        {

        }

        public CameraBehaviourType cameraBehaviourType
        {
            get { return _behaviourType; }
            set { _behaviourType = value; }
        }

        public float Duration
        {
            get
            {
                return _duration;
            }
            set
            {
                _duration = value;
            }
        }

        public float Speed
        {
            get
            {
                return _speed;
            }
            set
            {
                _speed = value;
            }
        }

        public float Magnitude
        {
            get
            {
                return _magnitude;
            }
            set
            {
                _magnitude = value;
            }
        }

        public override void DoPerform()
        {
            base.DoPerform();

            if (cameraBehaviourType == CameraBehaviourType.Shake)
            {
                // Subscribing before ShakeCamera means an end event raised during the ShakeCamera
                // call itself still reaches the callback.
                CameraManager.Instance.OnShakeEnd += OnShakeEndCallback;
                CameraManager.Instance.ShakeCamera(ScreenShake.SHAKEMODE.PERLIN_SHAKE, Duration, Speed, Magnitude);
            }
        }

        private void OnShakeEndCallback(object sender, System.EventArgs e)
        {
            // Unsubscribing first makes the handler run once per perform, so a later perform that
            // subscribes again is not finished twice.
            CameraManager.Instance.OnShakeEnd -= OnShakeEndCallback;
            TriggerBehaviourFinishEvent();
        }

        public override void InitWithAsset(SkillBehaviourAsset asset)
        {
            base.InitWithAsset(asset);
            // The int slot is cast straight to the enum, so its stored number must match a
            // CameraBehaviourType value.
            cameraBehaviourType = (CameraBehaviourType)asset.GetParamInt(0);
            Duration = asset.GetParamFloat(0);
            Speed = asset.GetParamFloat(1);
            Magnitude = asset.GetParamFloat(2);
        }

        public override SkillBehaviourAsset MakeAsset(SkillBehaviourAsset asset)
        {
            base.MakeAsset(asset);
            asset.SetParamInt(0, (int)cameraBehaviourType);
            asset.SetParamFloat(0, Duration);
            asset.SetParamFloat(1, Speed);
            asset.SetParamFloat(2, Magnitude);

            return asset;
        }
    }
}
