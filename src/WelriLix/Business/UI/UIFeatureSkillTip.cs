/*
 * Shows a countdown tip over an actor while one of its skill animations plays. Skill behaviour
 * events come in through BeginSkillBehaviourArgs and EndSkillBehaviourArgs and are routed by the
 * caster's transform to OnStart and OnEnd; skillTipDict holds one SkillTiper per transform. The
 * static OnUpdate must be called every frame to move each tip and shrink its bar. A tip ends on
 * timeout, on an explicit end or when its actor dies. Its completion callback then removes it from
 * the dictionary and destroys its GameObject, so the next start for that actor builds a new tip.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using WelriLix.Util;
using WelriLix.Module.UI;
using WelriLix.Module.UI.HUDText;

namespace WelriLix.Business.UI
{
    /// <summary>
    /// Drives one tip GameObject for one host transform. It stays idle until OnStart and calls
    /// onComplete on each OnEnd.
    /// </summary>
    class SkillTiper
    {
        public Action<SkillTiper> onComplete;

        GameObject uigo;
        Transform hostTrans;

        float maxTime;
        float timego;
        bool isStartUpdate;

        bool isCharacterDead;

        public SkillTiper(GameObject go, Transform hostTrans, Action<SkillTiper> CompleteSkillTips)
        {
            uigo = go;
            this.hostTrans = hostTrans;
            this.onComplete = CompleteSkillTips;

            // Subscribes to character deaths for the tip's whole life; Destroy unregisters it.
            UINotifyMgr.Register<GameSystem.CharacterEventArgs>(GetDeadChara, "game_character_die");
        }

        public void OnStart(float maxTime)
        {
            this.maxTime = maxTime;
            this.timego = 0;
            this.isStartUpdate = true;
        }

        /// <summary>
        /// Ends the tip when the dying character's actor is this host. isCharacterDead stops a
        /// second death event from ending it again.
        /// </summary>
        void GetDeadChara(GameSystem.CharacterEventArgs chara)
        {
            if(hostTrans == chara.Chara.OwnerActor.transform)//check dead character is this character
            {
                if(uigo != null && !isCharacterDead)
                {
                    isCharacterDead = true;
                    OnEnd();
                }
            }
        }

        /// <summary>
        /// Progress runs from 1 down to 0: with maxTime 2 and timego 0.5 the bar shows 0.75. The
        /// position is recomputed each frame so the tip follows the host.
        /// </summary>
        public void OnUpdate()
        {
            if (isStartUpdate)
            {
                timego += Time.deltaTime;

                if (uigo != null)
                {
                    uigo.GetComponent<RectTransform>().anchoredPosition = UIFeatureSkillTip.GetUIPos(hostTrans);
                    uigo.GetComponent<UText>().SetProgress((maxTime - timego) / maxTime);
                }

                if (timego >= maxTime)
                {
                    OnEnd();
                }
            }
        }

        /// <summary>
        /// When UIFeatureSkillTip builds the tip, onComplete is CompleteSkillTips, which destroys
        /// this tip, so the callback comes after the hide.
        /// </summary>
        public void OnEnd()
        {
            this.isStartUpdate = false;
            this.timego = 0;

            if (uigo != null)
            {
                uigo.SetActive(false);
            }
            
            if(onComplete != null)
            {
                onComplete(this);
            }
        }

        /// <summary>
        /// Pairs with the Register call in the constructor.
        /// </summary>
        public void Destroy()
        {
            UINotifyMgr.Remove<GameSystem.CharacterEventArgs>(GetDeadChara);
            if (uigo != null)
            {
                UnityEngine.Object.Destroy(uigo);
            }
        }
    }

    public static class UIFeatureSkillTip
    {
        /// <summary>
        /// Screen-space lift applied above the actor root when it has no health bar.
        /// </summary>
        public static readonly Vector2 uiOffset = new Vector2(0, 150);

        /// <summary>
        /// World-space lift applied above the health bar before projecting to screen.
        /// </summary>
        public static readonly Vector3 worldOffset = new Vector3(0, 0.5f, 0);

        static Dictionary<Transform, SkillTiper> skillTipDict = new Dictionary<Transform, SkillTiper>();

        #region skillBehaviourArgs
        public static void BeginSkillBehaviourArgs(GameSystem.SkillSystem.SkillBehaviourArgs arg)
        {
            var a = arg.skillBehaviour as GameSystem.SkillSystem.PlayAnimBehaviour;
            if (a == null)
            {
                Debug.LogWarning("@@@@@@@@@@@@@@@@@@@@@@@@ Start skillBehaviour error: ");
                return;
            }

            var hostName = a.ParentSkill.Name;
            var hostTrans = a.ParentSkill.Caster.OwnerActor.transform;
            var maxTime = a.AnimLength;
            var isEnemy = a.ParentSkill.Caster.ActorAlignment == GameSystem.Alignment.Monster;

            Debug.LogWarning("@@@@@@@@@@@@@@@@@@@@@ skillBehaviour maxTime: " + maxTime + " / isEnemy: " + isEnemy.ToString());
            
            OnStart(hostTrans, maxTime, isEnemy, hostName);
        }

        public static void EndSkillBehaviourArgs(GameSystem.SkillSystem.SkillBehaviourArgs arg)
        {
            var a = arg.skillBehaviour as GameSystem.SkillSystem.PlayAnimBehaviour;
            if (a == null)
            {
                Debug.LogWarning("@@@@@@@@@@@@@@@@@@@@@@@@ End skillBehaviour error: ");
                return;
            }

            OnEnd(a.ParentSkill.Caster.OwnerActor.transform);
        }
        #endregion

        #region skill
        /// <summary>
        /// Reuses the tip already stored for trans, so starting again before it ends just restarts
        /// its timer with the new maxTime. isEnemy and name are used only when the tip is first
        /// created.
        /// </summary>
        public static void OnStart(Transform trans, float maxTime, bool isEnemy, string name)
        {
            if (skillTipDict.Val(trans) == null)
            {
                var go = UIHudText.instance.SetSkillTip(GetUIPos(trans), isEnemy, "UI_HudText_SkillTip", name);

                skillTipDict[trans] = new SkillTiper(go, trans, CompleteSkillTips);
            }
            skillTipDict[trans].OnStart(maxTime);
        }

        public static void OnEnd(Transform trans)
        {
            if (skillTipDict.ContainsKey(trans))
            {
                var st = skillTipDict[trans];
                if (st != null)
                {
                    st.OnEnd();
                }
            }            
        }

        /// <summary>
        /// Removes st from a copy of the dictionary and then swaps the copy in. This can run from
        /// inside OnUpdate's foreach over skillTipDict.Values, and changing that dictionary in
        /// place would invalidate the running enumerator.
        /// </summary>
        static void CompleteSkillTips(SkillTiper st)
        {
            if (st == null)
            {
                Debug.LogError("SkillTiper has been destroyed !!!");
                return;
            }

            Dictionary<Transform, SkillTiper> newDict = new Dictionary<Transform, SkillTiper>(skillTipDict);            
            foreach (var tDict in skillTipDict)
            {
                if (tDict.Value == st)
                {
                    newDict.Remov(tDict.Key);
                }
            }
            skillTipDict = newDict;
            st.Destroy();
        }
        #endregion

        public static void OnUpdate()
        {
            foreach (var st in skillTipDict.Values)
            {
                if (st != null)
                {
                    st.OnUpdate();
                }
            }
        }

        #region other
        /// <summary>
        /// Anchors to a child named HealthBar(Clone) when one exists, lifted by worldOffset in
        /// world space. Otherwise it projects the actor's own position and lifts it by uiOffset on
        /// screen.
        /// </summary>
        public static Vector2 GetUIPos(Transform tr)
        {
            Vector2 vec2 = Vector2.one;

            if (tr.FindChild("HealthBar(Clone)")==null)
            {
                vec2 = UIHudText.instance.GetScreenPos(tr.position) +  uiOffset;
            }
            else
            {
                vec2 = UIHudText.instance.GetScreenPos(tr.FindChild("HealthBar(Clone)").position + worldOffset);
            }

            return vec2;
        }
        #endregion
    }
}
