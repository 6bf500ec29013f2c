/*
 * Behaviour that removes a buff by id from every target of the parent buff. DoPerform resolves the
 * id and schedules the removal as a Job. Release kills a pending job, and Recycle calls Release so
 * a pooled instance keeps no pending removal.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Utility.JobSystem;

namespace GameSystem.SkillSystem
{
    /// <summary>
    /// 在技能过程中移除buff
    /// </summary>
    public class RemoveBuffBehaviour : BuffBehaviour
    {
        int _removeId;
        Job removeJob;
        public int RemoveId
        {
            get { return _removeId; }
            set { _removeId = value; }
        }

        public override void InitWithAsset(BuffBehaviourAsset asset)
        {
            base.InitWithAsset(asset);
            RemoveId = asset.GetParamInt(0);
        }
        
        public override BuffBehaviourAsset MakeAsset(BuffBehaviourAsset asset)
        {
            base.MakeAsset(asset);
            asset.SetParamInt(0, RemoveId);
            return asset;
        }

        public override void DoPerform()
        {
            base.DoPerform();

            // Zero stands for the parent buff itself. The resolved id is stored, so later performs
            // and MakeAsset keep it.
            if (RemoveId == 0)
                RemoveId = ParentBuff.Id;

            removeJob = Job.Make(RemoveJob());
        }

        IEnumerator RemoveJob()
        {
            // Waits one step of the job before removing, so the removal happens after DoPerform
            // has returned rather than inside it.
            yield return null;

            List<Character> list = GetTargets();
            foreach (Character chra in list)
            {
                chra.Buffs.RemoveBuff(RemoveId);
            }

            // Clearing the field marks the job as done, so a later Release has nothing to kill.
            removeJob = null;
        }


        public override void CopyFrom(BuffBehaviour beh)
        {
            base.CopyFrom(beh);
            RemoveBuffBehaviour rb = beh as RemoveBuffBehaviour;
            RemoveId = rb.RemoveId;
        }

        public override void Release()
        {
            base.Release();
            if(removeJob != null)
            {
                removeJob.KillJob();
                removeJob = null;
            }
        }

        public override void Recycle()
        {
            Release();
            base.Recycle();
        }
    }
}
