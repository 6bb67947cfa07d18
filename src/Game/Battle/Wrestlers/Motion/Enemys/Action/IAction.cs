/*
 * Contract for an enemy motion action played over an array of GameObjects.
 */
using UnityEngine;
using Game.Battle.Wrestlers;

namespace Game{
	namespace Battle{
		namespace Wrestlers{
			namespace Motion{
				namespace Enemys{
					namespace Action{
						public interface IAction{
							void	play( GameObject[] gos );
						}
					}
				}
			}
		}
	}
}
