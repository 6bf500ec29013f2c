/*
 * Action carrying a Radius value; its DoAction marks it running through the base class.
 * AIAction.CreateInstance has no case that produces this type.
 */
using GameSystem;
using UnityEngine;


namespace AISystem
{
    public class AIActionWalkAround : AIAction
    {
        private float _radius = 0f;

        public AIActionWalkAround()
        {

        }

        public float Radius
        {
            get
            {
                return _radius;
            }
            set
            {
                _radius = value;
            }
        }
        
        public override void DoAction()
        {
            base.DoAction();
        }
    }
}
