/*
 * Marker state whose type is MindContorl. Begin and end only run the base Running flag and events,
 * leaving behavior to code that queries it.
 */
namespace GameSystem
{
    public class MindControlState : CharacterState
    {
        public MindControlState()
            : base()
        {

        }
        public override CharacterStateType StateType
        {
            get { return CharacterStateType.MindContorl; }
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
