/*
 * Contract for an achievement whose exec method returns a bool.
 */
namespace Game{
	namespace Systems{
		namespace Achivement{
			public interface IAchivement{
	
				bool exec();
			}
		}
	}
}
