/*
 * Holds editor-assigned UI panel prefabs, sprites and model prefabs for a Unity scene, and exposes
 * the component that held them through a static instance set in Awake. Awake maps each model name
 * to its array slot so GetModel can look models up by name. Because of ExecuteInEditMode, ticking
 * checkItems in the editor strips nulls and duplicates from the panel and sprite lists and sorts
 * them by name. The nested PanelPooler instantiates panels by name under a root object and keeps
 * genSeq ordered from least to most recently used, so the oldest panels are destroyed first when
 * the pool fills.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
namespace WelriLix.Module.Asset{
	[ExecuteInEditMode]
	public class AssetCollector : MonoBehaviour {
		private static AssetCollector _instance;

		public bool checkItems = false;

		public List<GameObject> uiPanels;
		public List<Sprite> uiSprites;

		public GameObject[] uwModels;//all pf_uwModel make sure index is same with id

		/// <summary>
		/// Logs an error when read before any Awake has run but still returns the null value.
		/// </summary>
		public static AssetCollector instance { 
			get { 
				if (_instance == null) {
					UnityEngine.Debug.LogError ("Singleton has not yet been instantiated.");
				}	
				return _instance; 
			} 
		}

		public string CurPanelName { 
			get; 
			private set; 
		}//curPanel to show 
		private Stack<string> panelStack;//panel been dispaly
		protected Dictionary<string, int> modelDict = new Dictionary<string, int>();

		private Stack<string> panelToRemove = new Stack<string>();//panel need to be pop to stack
		private static LayerMask cachedLm;
		private static LayerMask currentLm;
		private static GraphicRaycaster rayCaster;

		public static string cachedPanel = string.Empty;//for external set

		public static int lockCount = 0;

		/// <summary>
		/// Runs in the editor too, so ticking the checkbox cleans the lists in place; for example
		/// [B, null, A, B] becomes [A, B].
		/// </summary>
		void Update() {
			if (checkItems) {

				//Check Item: panels
				checkItems = false;     //Important, need to change it before return!
				List<GameObject> _tmp = new List<GameObject> ();
				foreach (GameObject i in uiPanels) {
					if (i != null && !_tmp.Contains (i)) {
						_tmp.Add (i);
					}
				}
				_tmp.Sort ((GameObject a, GameObject b) => a.name.CompareTo (b.name)); 
				uiPanels.Clear ();
				uiPanels = _tmp;

				//Check Item: sprites
				List<Sprite> _tmpSprite = new List<Sprite> ();
				foreach (Sprite i in uiSprites) {
					if (i != null && !_tmpSprite.Contains (i)) {
						_tmpSprite.Add (i);
					}
				}
				_tmpSprite.Sort ((Sprite a, Sprite b) => a.name.CompareTo (b.name));
				uiSprites.Clear ();
				uiSprites = _tmpSprite;
			}
		}

		/// <summary>
		/// The last Awake to run wins the static instance; model names that repeat keep their first
		/// index and log the later ones.
		/// </summary>
		void Awake() {
			_instance = this;
			root = this.gameObject;
			Transform tTrans = this.gameObject.transform;
			while (tTrans.parent != null) {
				tTrans = tTrans.parent;
			}
			panelStack = new Stack<string> ();
			currentLm = cachedLm;
			//Load Models
			for(int i=0;i<uwModels.Length;++i){
				if (uwModels [i] != null) {
					if (!modelDict.ContainsKey (uwModels [i].name)) {
						modelDict.Add (uwModels [i].name, i);
					} else {
						Debug.LogError ("Duplicate model: " + uwModels [i].name + " @" + i);
					}
				}
			}
		}
		void Start(){
		}
		/// <summary>
		/// Returns the transform of the prefab in uwModels, not of a scene instance; unknown names
		/// log an error and yield null.
		/// </summary>
		public Transform GetModel(string name)
		{
			Transform trans = null;
			if (modelDict.ContainsKey (name)) {
				trans = uwModels [modelDict [name]].transform;				
			} else {
				Debug.LogError ("Model not added to the ModelManager prefab: " + name);
			}
			return trans;
		}

		///////////////////////////////
		/// PRIVATE METHOD/CLASS
		///////////////////////////////
		static GameObject root;


		/// <summary>
		/// rc counts how often the panel was fetched while live; Deinit destroys the instance but
		/// keeps the prefab so it can be instantiated again.
		/// </summary>
		private class PanelData<ObjType> where ObjType : MonoBehaviour{
			public GameObject prefab;
			public GameObject instance;
			public ObjType obj;
			public int rc;
			public PanelData(){
			}
			public void Init(GameObject objPrefab){
				prefab = objPrefab;
				obj = null;
				instance = null;
				rc=0;
			}
			public void Deinit(){
				if (instance != null) {
					GameObject.Destroy (instance);
				}
				rc=0;
				instance = null;
				obj = null;
			}
		}
		private class PanelPooler<ObjType> where ObjType : MonoBehaviour{
			private GameObject root=null;
			private Dictionary<string,PanelData<ObjType>> pool=null;	//pooled objs
			private List<string> genSeq=null;			//keep track of gen-process

			private int poolMax,poolMin;
			public PanelPooler(GameObject poolerRoot){
				root = poolerRoot;
				poolMax = 3;
				poolMin = 1;
			}
			//security min-alloc before drain
			public int objMax{
				get {return poolMax;}
				set {
					if (value > poolMin) {
						poolMax = value;
					} else {
						poolMax = poolMin;//warning: no-expand
					}
				}
			}
			public int objMin{
				get {return poolMin;}
				set {
					// A minimum above the maximum is clamped down to the maximum.
					if (value > poolMax) {
						poolMin = poolMax;
					} else {						
						poolMin = value;
					}
				}
			}
			private int poolSize {get {return genSeq.Count;}	}
			//	Panel Data Operation
			public bool init(GameObject[] panelPrefabs){//init pool ,prepare to use
				if(pool==null) pool = new Dictionary<string, PanelData<ObjType>>();
				if (genSeq == null) genSeq = new List<string> ();
				for (int i = 0, l = panelPrefabs.Length; i < l; ++i) {
					if (panelPrefabs [i] != null) {
						PanelData<ObjType> pData = new PanelData<ObjType>();
						pData.Init (panelPrefabs [i]);
						if (!pool.ContainsKey (panelPrefabs [i].name)) {
							pool.Add (panelPrefabs [i].name, pData);
						} else {
							Debug.LogError (string.Format("Duplicate name found in list,idx: {0} name: {1}", i, panelPrefabs [i].name));
						}
					} 
				}
					
				return true;
			}
			/// <summary>
			/// Destroys all live instances but keeps every registered prefab in the pool.
			/// </summary>
			public void Clear(){//free pool
				List<string> _keys = new List<string> (pool.Keys);
				foreach (string i in _keys) {
					pool [i].Deinit ();
				}
				genSeq.Clear();
				System.GC.Collect ();
			}
			//queue operation:	dump to poolMin,excute before gen
			private void Drain(){ 
				// With the default max 3 and min 1, a full genSeq of 3 destroys its 2 oldest
				// entries and keeps 1; below poolMax only the oldest entry is removed.
				int i = 0,l = genSeq.Count < poolMax ? 1 : genSeq.Count - poolMin;
				for (; i < l; ++i) {
					string _name = genSeq [i];
					pool [_name].Deinit ();
				}
				genSeq.RemoveRange (0, i);
			}
			//obtain panelData by name:true-return existing instance,else gen new-instance
			protected bool TryGetFromPool(string _name,out PanelData<ObjType> _pData)
			{				
				var _retVal = pool.TryGetValue (_name, out _pData);
				if (_retVal) {
					if (_pData.instance == null) {//case:need new instance
						if (poolSize >= poolMax) {
							Drain ();//generation control
						}
						_pData.instance = GameObject.Instantiate (_pData.prefab);
						if (_pData.instance) {
							genSeq.Add (_name);
							_pData.instance.name = _name;
							Transform trans = _pData.instance.transform;
							trans.SetParent(root.transform);
							// The prefab is expected to carry a RectTransform; the panel is
							// stretched to its parent with zero offsets.
							trans.GetComponent<RectTransform>().sizeDelta = new Vector2(0,0);
							trans.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0,0,0);
							trans.localScale = Vector3.one;
							_pData.instance.layer = root.layer;
							_pData.obj = _pData.instance.GetComponent<ObjType> ();
							++(_pData.rc);
							pool [_name] = _pData;
						}
					} else {
						++(_pData.rc);
						var _idx = genSeq.FindIndex (s => s == _name);
						if (_idx >= 0) {
							genSeq.RemoveAt (_idx);
						}
						genSeq.Add (_name);				//case:in-pool,move to tail ensure the fist been used first clean
					}
				} 
				return _retVal;
			}
			//	Object Operation
			public GameObject GetInstance(string panelName){
				Debug.Log ("GetInstance");
				PanelData<ObjType> pData = new PanelData<ObjType> ();
				if (!TryGetFromPool (panelName, out pData)) {
					return null;
				}
				return pData.instance;
			}
			public ObjType GetObj(string panelName){
				Debug.Log ("GetObj");
				PanelData<ObjType> pData = new PanelData<ObjType> ();
				if (!TryGetFromPool (panelName, out pData)) {
					// Names ending in "_Panel" load from Panels/, others from PanelSub/;
					// "Shop_Panel" loads "Panels/Shop_Panel".
					string dir = "PanelSub/";
					if (panelName.EndsWith ("_Panel")) {
						dir = "Panels/";
					}
					UnityEngine.GameObject prefab = Resources.Load (dir + panelName) as UnityEngine.GameObject;
					if (prefab != null) {
						PanelData<ObjType> _pData = new PanelData<ObjType> ();
						_pData.Init (prefab);
						// The key is absent here because the pool lookup just failed, so Add
						// cannot collide, and the recursive call then finds and instantiates it.
						pool.Add (panelName, _pData);
						return GetObj (panelName);
					}
					return null;
				}

				return pData.obj;

			}
			/// <summary>
			/// Unlike Clear this handles one panel, and removing it from genSeq stops Drain from
			/// visiting it again.
			/// </summary>
			public void ReleaseObj(string panelName){				
				PanelData<ObjType> pData = new PanelData<ObjType> ();
				if (pool.TryGetValue (panelName, out pData)) {
					pool [panelName].Deinit ();
					genSeq.Remove (panelName);
				}				
			}
		}		
	}


}
