/*
 * Drives the loading panel for two phases, server resource loading and map loading, through the
 * shared ProgSimulator. The first Loading* call in a cycle finds or opens the Loading panel, sets
 * its type and step and registers callbacks; later calls only raise the simulator maximum.
 * Complete* clears the started flag and reports real completion to the simulator. The simulator's
 * completion callback then hides the panel and either starts login or broadcasts scene entry.
 * Level-load events are ignored once UIScene_Lobby reports hasEnter.
 */
using UnityEngine;
using WelriLix.Module.UI;
using WelriLix.Module.Data;
using WelriLix.Util;
using WelriLix.Module;
using WelriLix.Module.Travel;
using WelriLix.Business.UI;

using Random = UnityEngine.Random;
using GameSystem;

namespace WelriLix.Business.UI
{
    public static class UIFeatureLoading
    {
        /// <summary>
        /// The flag stops the panel from being set up twice in one cycle. The binder is kept for
        /// the progress callback and the download text methods.
        /// </summary>
        static bool _isLoadingStart = false;
        static UIBinderLoading _binderLoading;

        static UIFeatureLoading()
        {
        }

        public static void OnLoadLevelCompleteCallback( object sender, LevelLoadCompleteEventArgs e )
        {
            if ( UIScene_Lobby.instance.hasEnter )
                return;

            CompleteMapResource();
        }
        public static void OnLoadLevelProgressCallback( object sender, LevelLoadProgressEventArgs e )
        {

            if ( UIScene_Lobby.instance.hasEnter )
                return;

            LoadingMapResource( e.Progress );
        }


        //服务器资源加载
        public static void LoadingServerResource(float progress)
        {
            // UpdateLoading runs before SetMax, so on the first call the simulator is configured
            // before its maximum is raised.
            UpdateLoading(UIEnum_LoadingTyp.FromServer);
            ProgSimulator.instance.SetMax(progress);
        }
        public static void CompleteServerResource()
        {
            CompleteResource(UIEnum_LoadingTyp.FromServer);
        }

        //地图资源加载
        public static void LoadingMapResource(float progress)
        {
            UpdateLoading(UIEnum_LoadingTyp.FromClient);
            ProgSimulator.instance.SetMax(progress);
        }
        public static void CompleteMapResource()
        {
            CompleteResource(UIEnum_LoadingTyp.FromClient);
        }


        private static void UpdateLoading(UIEnum_LoadingTyp typ)
        {
            // Only the first call after a Complete* sets up the panel. The type of that first call
            // fixes the step and the completion action for the whole cycle, even if the other
            // phase reports progress in between.
            if (!isLoadingStart)
            {
                isLoadingStart = true;

                _binderLoading = GetLoadindBinder();
                if (_binderLoading != null)
                {
                    _binderLoading.SetVisual(true);
                    _binderLoading.SetType(typ);

                    // Value passed to SetIntervalAdd: 0.01 by default, 0.02 for server loading
                    // (which also resets the shown progress to 0), and 0.1 for map loading.
                    float tPrg = 0.01f;
                    {
                        if (typ == UIEnum_LoadingTyp.FromServer)
                        {
                            _binderLoading.SetProg(0f);
                            tPrg = 0.02f;
                        }
                        else if (typ == UIEnum_LoadingTyp.FromClient)
                            tPrg = 0.1f;
                    }

                    ProgSimulator.instance.SetIntervalAdd(tPrg);
                    // The lambda captures typ, so the completion action matches the phase that
                    // opened the panel.
                    ProgSimulator.instance.SetCompleteCallback(()=>{
                        if (_binderLoading != null)
                        {
                            _binderLoading.SetVisual(false);
                        }

                        if (typ == UIEnum_LoadingTyp.FromServer)
                        {
                            // 至于资源预加载的过程结束后，发送加载完成消息
                            UIScene_Login.instance.CheckToLogin();
                        }
                        else if (typ == UIEnum_LoadingTyp.FromClient)
                        {
                            UINotifyMgr.Broadcast<int>("*_UIScene-Enter", 1);
                        }
                    });

                    ProgSimulator.instance.SetStart((float p)=> {
                        _binderLoading.SetProg(p);
                    });
                }
            }
        }

        private static void CompleteResource(UIEnum_LoadingTyp typ)
        {
            // Clearing the flag first lets the next Loading* call start a fresh cycle with new
            // callbacks.
            isLoadingStart = false;
            ProgSimulator.instance.SetRealComplete();
        }

        private static bool isLoadingStart
        {
            get
            {
                return _isLoadingStart;
            }
            set
            {
                _isLoadingStart = value;
            }
        }

        private static UIBinderLoading GetLoadindBinder()
        {
            UIBinderLoading binder = null;

            // Reuses the first binder from an already open Loading panel. Otherwise it loads the
            // panel and takes the binder from its UIHolder.
            if (UIHub.instance.GetHolders(UIPanelType.Loading).Count <= 0)
            {
                var go = UIHub.instance.LoadUI(UIPanelType.Loading);

                var holder = go.GetComponent<UIHolder>();

                binder = holder.GetBinder<UIBinderLoading>();
            }
            else
            {
                foreach (var item in UIHub.instance.GetBinders<UIBinderLoading>(UIPanelType.Loading))
                {
                    binder = item;
                    break;
                }
            }
            return binder;
        }

        public static void PrintDownloadAssetBundleProgress(float progress)
        {
            // The "#" format prints the percentage as a whole number: 0.456 gives "46", while 0
            // gives an empty string. _binderLoading must already be set by an earlier
            // UpdateLoading.
            _binderLoading.desc = string.Format(DataParserHelper.getMessage(4833), (progress * 100f).ToString("#"));
        }

        public static void DownloadAssetBundleComplete(bool ok)
        {
            _binderLoading.desc = string.Format(DataParserHelper.getMessage(4834));
        }

        /// <summary>
        /// true starts the map phase at progress 0, and false completes it.
        /// </summary>
        public static void LoadMap(bool isShow)
        {
            if (isShow)
            {
                LoadingMapResource( 0 );
            }
            else
            {
                CompleteMapResource();
            }
        }

    }
}
