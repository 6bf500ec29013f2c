/*
 * Manages per-actor HUD bars held in a static dictionary keyed by Actor. Each HPBar wraps a UI
 * GameObject, follows its actor's screen position each frame and counts down a timer. It shows the
 * remaining fraction as progress, then hides itself. UIFeatureHP.OnUpdate drives every bar, and
 * CompleteSkillTips removes a bar from every key that maps to it before destroying its GameObject.
 */
using UnityEngine;

using System.Collections.Generic;
using WelriLix.Util;

namespace WelriLix.Business.UI
{
    class HPBar
    {
        public GameUI.UIHealthBarNew bar;
        GameObject uigo;
        GameSystem.Actor hostActor;
        float maxTime;
        float timego;
        bool isStartUpdate;

        public HPBar( GameObject go, GameSystem.Actor hostTrans )
        {
            uigo = go;
            hostActor = hostTrans;
        }

        /// <summary>
        /// OnUpdate does nothing until this is called. Resetting the elapsed time also lets an
        /// ended bar be restarted.
        /// </summary>
        public void OnStart( float maxTime )
        {
            this.maxTime = maxTime;
            timego = 0f;
            isStartUpdate = true;
        }

        /// <summary>
        /// Advances the elapsed time by the frame delta, moves the object over the actor and sets
        /// progress to the remaining fraction. For example, maxTime 2 after 0.5 s gives 0.75. Once
        /// the elapsed time reaches maxTime, OnEnd hides the object.
        /// </summary>
        public void OnUpdate()
        {
            if ( isStartUpdate )
            {
                timego += Time.deltaTime;
                if ( uigo != null )
                {
                    uigo.GetComponent<RectTransform>().anchoredPosition = UIFeatureHP.GetUIPos( hostActor.transform );
                    uigo.GetComponent<WelriLix.Module.UI.HUDText.UText>().SetProgress( ( maxTime - timego ) / maxTime );
                }
                if ( timego >= maxTime )
                {
                    OnEnd();
                }
            }
        }

        /// <summary>
        /// Only hides and stops the bar; destroying the GameObject is left to Destroy.
        /// </summary>
        public void OnEnd()
        {
            isStartUpdate = false;
            timego = 0f;
            if ( uigo != null )
            {
                uigo.SetActive( false );
            }
        }

        public void Destroy()
        {
            if ( uigo != null )
            {
                Object.Destroy( uigo );
            }
        }
    }

    public static class UIFeatureHP
    {
        public static readonly Vector2 uiOffset    = new Vector2( 0f, 300f );
        public static readonly Vector3 worldOffset = new Vector3( 0f, 0.8f, 0f );

        static Dictionary< GameSystem.Actor, HPBar > hpBarDict;

        static UIFeatureHP()
        {
            hpBarDict = new Dictionary< GameSystem.Actor, HPBar >();
        }

        public static void ShowOrHideHP( GameSystem.Actor OwnerActor, bool isShowOrHide )
        {
        }

        public static void UpdateHP( GameSystem.Actor OwnerActor, int hpVal )
        {
        }

        /// <summary>
        /// 获取HPBar组件
        /// </summary>
        public static GameUI.UIHealthBarNew GetHPBar( GameSystem.Actor OwnerActor )
        {
            // Returns null when no HPBar is registered for the actor or its bar field is unset.
            var hp = hpBarDict.Val( OwnerActor );
            GameUI.UIHealthBarNew bar = null;
            if ( hp != null )
            {
                bar = hp.bar;
            }
            return bar;
        }

        static void CompleteSkillTips( HPBar st )
        {
            if ( st == null )
            {
                Debug.LogError( "HPBar has been destroyed !!!" );
                return;
            }


            //把要删除的角色提取出来
            var _dict = new Dictionary< GameSystem.Actor, HPBar >( hpBarDict );
            // Loops over the original while removing from the copy, because removing from a
            // Dictionary during its own enumeration throws.
            foreach ( var item in hpBarDict )
            {
                if ( item.Value == st )
                {
                    _dict.Remov( item.Key );
                }
            }
            //所有角色全部移除该st，字典变更，重新赋值
            hpBarDict = _dict;

            // The GameObject is destroyed only after every key pointing at this bar has been
            // dropped.
            st.Destroy();
        }

        public static void OnUpdate()
        {
            // This loop enumerates the live dictionary, so nothing called from it may add or
            // remove entries.
            foreach ( var item in hpBarDict.Values )
            {
                if ( item != null )
                {
                    item.OnUpdate();
                }
            }
        }



        /// <summary>
        /// Called every frame by each active HPBar. The offset added to the HUD screen position is
        /// UIFeatureSkillTip.uiOffset.
        /// </summary>
        public static Vector2 GetUIPos(Transform tr)
        {
            Vector2 uiPos = Vector2.one;

            uiPos = WelriLix.Module.UI.HUDText.UIHudText.instance.GetScreenPos(tr.position) + UIFeatureSkillTip.uiOffset;

            return uiPos;
        }
    }
}
