/*
 * Abstract base for parts attached to a buff. It keeps a back link to the owning Buff, clears that
 * link on recycle, and copies the Id when one component is cloned from another.
 */
namespace GameSystem.SkillSystem
{
    public abstract class BuffComponent : GameComponent
    {
        protected Buff _parentBuff;
        public virtual Buff ParentBuff
        {
            get { return _parentBuff; }
            set
            {
                if(_parentBuff != value)
                {
                    _parentBuff = value;
                }
            }
        }

        /// <summary>
        /// Clears the buff link before the base recycle, so a pooled component holds no reference
        /// to an old buff.
        /// </summary>
        public override void Recycle()
        {
            ParentBuff = null;
            base.Recycle();
        }

        public override void SetupObject(params object[] setupParameters)
        {
            base.SetupObject(setupParameters);
        }

        public virtual void CopyFrom(BuffComponent comp)
        {
            this.Id = comp.Id;
        }
    }
}
