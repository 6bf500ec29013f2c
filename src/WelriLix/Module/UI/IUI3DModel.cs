using UnityEngine;

namespace WelriLix.Module.UI
{
    /// <summary>
    /// A stage that renders a 3D model into a panel's raw image (UIBinder.onUpdateRImgByT/ByID).
    /// </summary>
    public interface IUI3DModel
    {
        GameObject CreateModel<T>(T model, RenderTexture rtex);
        GameObject CreateModelByID(int id, RenderTexture rtex);
        void SetActive(bool isActive);
        void RotateActor(float deltaX, bool dragging = true);
        void TriggerAnimation();
        void Release();
        void OnEnd();
    }
}
