/*
 * Contract for a leaderboard whose exec method returns a long value.
 */
namespace Game{
	namespace Systems{
		namespace Leaderboards{
			public interface ILeaderboards{

				long exec();
			}
		}
	}
}
