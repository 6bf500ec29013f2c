/*
 * Keeps every configured cutscene by id, builds and binds each one from the prototype table, and
 * is reached through the player manager. Init rebuilds the set, PlayCutscene runs one on demand,
 * and Release unbinds all triggers.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GameSystem
{
    public class CutSceneManager
    {
        private Dictionary<int, CutScene> _cutScenes;

        public CutSceneManager()
        {
        }

        public Dictionary<int, CutScene> CutScenes
        {
            get
            {
                if (_cutScenes == null)
                {
                    _cutScenes = new Dictionary<int, CutScene>();
                }

                return _cutScenes;
            }
        }

        /// <summary>
        /// Returns null while PlayerManager has no instance.
        /// </summary>
        public static CutSceneManager Instance
        {
            get
            {
                if (PlayerManager.Instance == null) return null;

                return PlayerManager.Instance.CutSceneMgr;
            }
        }

        /// <summary>
        /// Each cutscene binds its triggers as soon as it is added. Dictionary.Add throws if two
        /// configs share an id.
        /// </summary>
        public void InitByPrototype()
        {
            CutScenes.Clear();
            foreach (cutscene_config config in PrototypeStorage.Instance.dict_cutscene_config.Values)
            {
                CutScene cs = new CutScene();
                cs.InitByPrototype(config);
                CutScenes.Add(config.id, cs);
                cs.Init();
            }
        }

        public void Init()
        {
            InitByPrototype();
        }

        /// <summary>
        /// Unknown ids are ignored. Both steps run in order, so the cutscene is started and then
        /// the scenario plays with the game paused.
        /// </summary>
        public void PlayCutscene(int id)
        {
            if (CutScenes.ContainsKey(id))
            {
                CutScenes[id].BeginCutScene();
                CutScenes[id].PlayConversation();
            }
        }

        /// <summary>
        /// Looks for a cutscene in State None whose begin timing is START and whose condition
        /// holds. The first such cutscene decides the result: false if the player's info already
        /// lists it, true otherwise.
        /// </summary>
        public bool HaveNewCutscene()
        {
            foreach (CutScene cs in CutScenes.Values)
            {
                if (cs.State == CutSceneStateType.None && cs.CutSceneConfig.begin_timing == (int)ENUM_CUTSCENE_TIMING.ENUM_CUTSCENE_TIMING_CUTSCENE_TIMING_START &&
                    DataGetHelper.CheckConditionString(cs.CutSceneConfig.condition))
                {                    
                    foreach (cutscene_info info in DataStorage.Instance.my_cutscene_info_arr)
                    {
                        if (info.cutscene_id == cs.CutSceneConfig.id)
                        {
                            return false;
                        }
                    }

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Triggers are unbound, but the dictionary keeps its entries.
        /// </summary>
        public void Release()
        {
            foreach (CutScene scene in CutScenes.Values)
            {
                scene.Release();
            }
        }
    }
}
