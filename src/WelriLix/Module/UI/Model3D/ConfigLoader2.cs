using UnityEngine;
using WelriLix.Module.Data;


namespace WelriLix.Module.UI.Model3D
{
		public class ConfigLoader2 : MonoBehaviour {
				
				// Use this for initialization
				void Awake () {

			// Parsing in Awake makes ModelData ready before any Start method reads it.
			CD.ParseData<ModelData>("config.bundle",true);

		}

		// Update is called once per frame
		void Update () {

		}
	}


}
