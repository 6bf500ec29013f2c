/*
 * Item subclass that only passes its id to the base constructor.
 */
namespace GameSystem.ItemSystem
{
    public class AvatarItem : Item
    {
        public AvatarItem( int id )
            : base( id )
        {
        }
    }
}
