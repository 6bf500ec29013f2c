/*
 * Plain public data for one system's unlock state: id, an argument, locked and unlocked texts, a
 * show flag and a mask type. ToString formats these fields as a multi-line debug dump.
 */
namespace GameSystem {
	public class SystemUnlockStatus {
		public bool enable;	 					
        public int id;  									         
		public int arg;
        public bool show_unlock;                    
        public string locked_text = string.Empty;        
        public string unlocked_text = string.Empty;       
        public int mask_type;

		public SystemUnlockStatus () {}

		public override string ToString ()
		{
			// The enable flag is not included in this dump.
			return string.Format ("[SystemUnlockStatus]\n id:{0}\n arg:{1}\n locked_text:{2}\n unlocked_text:{3}\n show_unlock:{4}\n mask_type:{5}",
			                      id, arg, locked_text, unlocked_text, show_unlock, mask_type);
		}
	}
}
