using UnityEngine;
using WelriLix.Business.UI;

namespace WelriLix.Module.UI.Model3D
{
		public class Entry_Test3DModel : MonoBehaviour {
				// Use this for initialization
				void Start () {
						// Start runs after the scene's Awake calls, so config parsed in Awake is
						// available.
						UIHub.instance.LoadUI(UIPanelType.Test_3DModel);
				}

				// Update is called once per frame
				void Update () {

				}
		}

}
