
/*
 * A stackable item that turns CombineCount units into another item id.
 */
namespace GameSystem.ItemSystem
{
	public class Piece : Item
	{
		private int _combineCount;
		
		private int _combinedItemId;
		
		public Piece(int id) : base(id)
		{
		}
		
		public int CombineCount
		{
			get
			{
				return _combineCount;
			}
			set
			{
				_combineCount = value;
			}
		}
		
		public int CombinedItemId
		{
			get
			{
				return _combinedItemId;
			}
			set
			{
				_combinedItemId = value;
			}
		}
		
		public virtual int Combine()
		{
			// When there are too few units, returns 0 and keeps the stack; a stack of 25 with a
			// count of 10 leaves 15.
			if (base.Stack < CombineCount)
			{
				return 0;
			}
			base.Stack -= CombineCount;
			return _combinedItemId;
		}
	}
}
