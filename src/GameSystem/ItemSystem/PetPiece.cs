/*
 * A pet card fragment item that tags itself as ItemType.PetPiece and can point at its PetItem.
 */
using System;

namespace GameSystem.ItemSystem
{
    public class PetPiece : Piece
    {
        private PetItem _petItem;

        public PetPiece(int id)
            : base(id)
        {
            this.Type = ItemType.PetPiece;
        }

        public PetItem PetItemInfo
        {
            get
            {
                return _petItem;
            }
            set
            {
                _petItem = value;
            }
        }
    }
}
