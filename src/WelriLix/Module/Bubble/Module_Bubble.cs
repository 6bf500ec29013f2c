/*
 * Singleton that pools BubbleActor instances and starts speech bubbles from config IDs. TurnSpeak
 * looks up a balloon_config, takes a free actor from the pool and starts it, and Update forwards
 * each frame to the pooled actors. A character-death notification ends that character's bubbles.
 * Game-over, OnReset and OnDestroy clear the pool and empty it. Awake must run before any
 * BubbleActor is built, because the actors read this instance's asset name and timing settings.
 */
using System.Collections.Generic;
using UnityEngine;
using GameSystem;
using WelriLix.Util.Notify;
using WelriLix.Util;

namespace WelriLix.Module.Bubble
{
    public class Module_Bubble : MonoBehaviour, IRestart
    {
        private static Module_Bubble _instance;
        
        public static Module_Bubble instance
        {
            get
            {
                if (_instance == null)
                {
                    // Only logs the problem, so callers still receive null.
                    Debug.LogError("====== WelriLix / Module / Bubble ===> Module has not been initialized!");
                }
                return _instance;
            }
        }

		[SerializeField]
		bool isTest = false;

		[SerializeField]
		GameObject testModel;

        [SerializeField]
        private bool _isEnable = true;
        public bool isEnable
        {
            get
            {
                return _isEnable;
            }
            set
            {
                _isEnable = value;
            }
        }

		[SerializeField]
		string _uiAsset = "UI_HudText_Bubble";

		public string uiAsset
		{
			get
			{
				return _uiAsset;
			}
		}


        void Awake()
        {
            _instance = this;
        }

		/// <summary>
		/// Added to the actor's screen position, and BubbleActor.OnUpdate eases the bubble toward
		/// the result.
		/// </summary>
		public Vector2 uiOffset = new Vector2(0,222);

		/// <summary>
		/// This value and fadeoutAnimTime are subtracted from each configured duration in
		/// BubbleActor.Init.
		/// </summary>
		public float delayToFadeout = .1f;

		public float fadeoutAnimTime = .2f;

		public float bubbleWidth = 300;

        void Start()
        {
            // OnDestroy removes these listeners through the same method.
            HandleNotifys(true);
        }

        void HandleNotifys(bool isAdd)
        {
            if (isAdd)
            {
                NotifyMgr.AddListener<CharacterEventArgs>("game_character_die", GetDeadChara);

                NotifyMgr.AddListener("game_gamemode_over", ClearAll);
            }
            else
            {
                NotifyMgr.RemoveListener<CharacterEventArgs>("game_character_die", GetDeadChara);

                NotifyMgr.RemoveListener("game_gamemode_over", ClearAll);
            }
        }

        void Update()
        {
			foreach (var t in bubbles) {
				if (t != null) t.OnUpdate ();
			}
        }

        public void OnReset()
        {
            ClearAll();
        }

        void OnDestroy()
        {
            HandleNotifys(false);
			ClearAll ();
        }

        void GetDeadChara(CharacterEventArgs chara)
        {
			foreach (var t in bubbles) {
				// Matches on the Transform of the dying character's owner actor and ends each
				// matching bubble with the hide animation.
				if (t != null && t.actorTrans == chara.Chara.OwnerActor.transform) {
					t.SetEnd ();
				}
			}
        }

		public void TurnSpeak(int bubbleID,Transform trans)
        {
			if (!isEnable)
			{
				return;
			}	

			// In test mode, every bubble goes to testModel regardless of the Transform passed in.
			if (isTest) {
				trans = testModel.transform;
			} else {
				if (trans == null) {
					Debug.LogError ("====== WelriLix / Module / Bubble ===> Trigger actor Transform can not be null");
					return;
				}
			}

			balloon_config config = GetConfigByID (bubbleID);

			var bubble = GetBubble ();

			bubble.Init (trans, config.content, config.delay, config.duration);

			bubble.TurnSpeak ();
		}

		public void EndOtherBubble(Transform trans,BubbleActor current)
		{
			foreach (var t in bubbles) {
				if (t == current)
					continue;

				// Clears only the bubbles currently showing, and does so instantly without the
				// hide animation.
				if (t.actorTrans == trans && t.isShowing) {
					t.SetClear ();
				}
			}
		}

		/// <summary>
		/// bubbles
		/// </summary>
		List<BubbleActor> bubbles = new List<BubbleActor>();

		/// <summary>
		/// Returns the first actor that is no longer alive, or else builds a new one and adds it.
		/// The pool therefore only grows until ClearAll empties it.
		/// </summary>
		BubbleActor GetBubble()
		{
			BubbleActor result = null;

			foreach (var t in bubbles) {
				if (!t.isAlive) {
					result = t;

					break;
				}
			}

			if (result == null) {
				result = new BubbleActor ();

				bubbles.Add(result);
			}

			return result;
		}

		public void ClearAll()
		{
			foreach (var t in bubbles) {
				t.SetClear ();
			}

			// After this, new requests build new actors, each with a new bubble object.
			bubbles.Clear ();
		}


		balloon_config GetConfigByID(int bubbleID)
		{
			balloon_config result = null;

			// Test mode ignores the stored configs and serves one fixed entry under key 1.
			if (isTest) {
                result = new Dictionary<int, balloon_config>
                {
                    {1,new balloon_config(){id = 100001,content = "what am i say !!! dsadasdasdasdadasdadsa dsa dsad a d",delay = 1f,duration = 2f,rate = 0.2f,weight = 2} }
                }.Val(bubbleID); 
			} else {
				result = PrototypeStorage.Instance.dict_balloon_config.Val(bubbleID);
			}

			return result;
		}
    }
}
