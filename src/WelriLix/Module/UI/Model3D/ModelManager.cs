using UnityEngine;
using System.Collections.Generic;


namespace WelriLix.Module.UI.Model3D
{
		/// <summary>
		/// Manages the models instead of FindObject by using a prefab to directly look up a name
		/// on the models that will be used.
		/// </summary>
		public class ModelManager : MonoBehaviour {
			/// <summary>
			/// Holds whichever instance ran Awake last.
			/// </summary>
			public static ModelManager Instance;

			public Transform[] GameModels;
			// for retrieving model references from name string
			protected Dictionary<string, int> modelDict = new Dictionary<string, int>();

			// Use this for initialization
			void Awake () {
				Instance = this;
				// add mapping to the models
				for(int i = 0;i<GameModels.Length;i++)
				{
					// Null slots are skipped but keep their index, so dictionary values stay valid
					// positions in GameModels.
					if(GameModels[i] != null)
					{
						// The first model with a name wins, and later duplicates are logged and
						// can't be reached by name.
						if(!modelDict.ContainsKey(GameModels[i].name))
							modelDict.Add(GameModels[i].name,i);
						else
							Debug.LogError("Duplicate model: "+GameModels[i].name+" @"+i);
					} 	
				} 
			}

			// Get a model reference to a model
			public Transform GetModel(string name)
			{
				// An unknown name is logged and returns null.
				Transform ret = null;

				if(modelDict.ContainsKey(name))
					ret = GameModels[modelDict[name]];
				else
					Debug.LogError("Model not added to the ModelManager prefab: "+name);
				return ret;
			}
	}


}
