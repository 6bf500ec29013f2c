/*
 * Applies a character state to the buff owner for the life of the behaviour. DoPerform adds the
 * state with the buff's caster as its source, and StopBehaviour removes it. The state is saved to
 * and loaded from int slot 0 of the asset.
 */
namespace GameSystem.SkillSystem
{
    public class CharacterStateBehaviour : BuffBehaviour
    {
        private CharacterStateType _charaState;

        public CharacterStateType CharaState
        {
            get { return _charaState; }
            set { _charaState = value; }
        }


        public override void DoPerform()
        {
            base.DoPerform();

            ParentBuff.Owner.CharaStates.AddState(CharaState, ParentBuff.Caster);
        }

        public override void StopBehaviour()
        {
            base.StopBehaviour();

            ParentBuff.Owner.CharaStates.RemoveState(CharaState, false);
        }

        public override void InitWithAsset(BuffBehaviourAsset asset)
        {
            base.InitWithAsset(asset);
            CharaState = (CharacterStateType)asset.GetParamInt(0);
        }

        public override BuffBehaviourAsset MakeAsset(BuffBehaviourAsset asset)
        {
            base.MakeAsset(asset);
            asset.SetParamInt(0, (int)CharaState);
            return asset;
        }

        public override void CopyFrom(BuffBehaviour beh)
        {
            base.CopyFrom(beh);
            // This is a hard cast, so beh must be a CharacterStateBehaviour or the cast throws
            // InvalidCastException.
            CharacterStateBehaviour beff = (CharacterStateBehaviour)beh;
            CharaState = beff.CharaState;
        }

        public override bool IsControlBehaviour()
        {
            // Silence, Stun and Taunt count as control effects; for any other state the base class
            // decides.
            if (CharaState == CharacterStateType.Silence || CharaState == CharacterStateType.Stun || CharaState == CharacterStateType.Taunt)
            {
                return true;
            }

            return base.IsControlBehaviour();
        }
    }
}
