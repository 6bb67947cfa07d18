/*
 * Contract for a player motion action, playable alone or over an array of GameObjects.
 */
using UnityEngine;

namespace Game{
	namespace Battle{
		namespace Wrestlers{
			namespace Motion{
				namespace Players{
					namespace Action{
						public interface IAction {

							void	play();

							void	play( GameObject[] gos );
						}
					}
				}
			}
		}
	}
}
