/*
 * Marker state for Silence with no extra behavior beyond the base begin/end handling.
 */
namespace GameSystem
{
    public class SilenceState : CharacterState
    {
        public SilenceState()
            : base()
        {

        }
        public override CharacterStateType StateType
        {
            get { return CharacterStateType.Silence; }
        }
    }
}
