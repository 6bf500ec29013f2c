/*
 * Singleton that holds the scene's default camera and an optional lobby battle camera, and chooses
 * which one GetCurCamera returns.
 */
using GameSystem;
using UnityEngine;

namespace WelriLix.Module.Cameras
{
    public class Module_Camera : MonoBehaviour
    {
        private static Module_Camera _instance;

        public static Module_Camera instance {
            get
            {
                if (_instance == null)
                {
                    Debug.LogError("Singleton has not yet been instantiated, put the script onto the scene objects");
                }
                return _instance;
            }
        }

		[SerializeField]
		Camera _defaultCamera;

		Camera _lobbyBattleCamera;

        void Awake()
        {
            _instance = this;
        }

		public void SetLobbyBattleCamera(Camera newCamera)
		{
			// Registering a lobby battle camera hides the default camera.
			if(_defaultCamera != null)
				_defaultCamera.gameObject.SetActive (false);

			_lobbyBattleCamera = newCamera;
		}

		public void ResetDefault()
		{
			if(_lobbyBattleCamera != null)
				CameraManager.Instance.SetActive (false);
			if(_defaultCamera != null)
				_defaultCamera.gameObject.SetActive (true);
		}

		public Camera GetCurCamera()
		{
			Camera result = null;

			// Falls back to the default camera with a warning, and returns null if neither camera
			// exists.
			if (_lobbyBattleCamera == null) {
				Debug.LogWarning ("!!!!!!!!!!!!!!!!!!!!!!!!!! can't find battle main camera !!!");

				if(_defaultCamera != null)
					result = _defaultCamera;
			} else {
				result = _lobbyBattleCamera;
			}

			return result;
		}

        void Update()
        {
        }
    }
}
