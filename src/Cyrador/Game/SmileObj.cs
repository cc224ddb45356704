/*
 * Holds one expression entry's pid and deadline as keyed properties, both reading 0 until set.
 */
namespace Cyrador.Game{
	public class SmileObj : obtarix.framework.data.DependencyObject {
		
		public const int XUANCAI = 7;
		public const int MOFA = 8;
			
		public SmileObj()
		{
			
		}

		public int pid {
			get { return (int)GET ("pid", 0); }
			set { SET ("pid", value); }
		}

		public int deadline {
			get { return (int)GET ("deadline", 0); }
			set { SET ("deadline", value); }
		}
	}
}
