/*
 * Contract for reading a float avatar parameter, with or without an avatar ID.
 */
using UnityEngine;

namespace Game{
	namespace Battle{
		namespace Avatar{
			namespace Params{
				public interface IParams{
					float	getting();

					float	getting( int avatarId );
				}
			}
		}
	}
}
