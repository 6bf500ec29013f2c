/*
 * Invincible marker state. Its overrides only run the base Running flag and events, so callers
 * detect it through HasState(Invincible).
 */
namespace GameSystem
{
    public class InvincibleState : CharacterState
    {
        public InvincibleState()
            : base()
        {

        }
        public override CharacterStateType StateType
        {
            get { return CharacterStateType.Invincible; }
        }

        public override void BeginState()
        {
            base.BeginState();
        }

        public override void EndState()
        {
            base.EndState();
        }
    }
}
