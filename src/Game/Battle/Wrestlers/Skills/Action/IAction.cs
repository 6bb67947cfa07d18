/*
 * Contract for a skill action that takes an Enemy and plays over GameObjects.
 */
using UnityEngine;

namespace Game{
	namespace Battle{
		namespace Wrestlers{
			namespace Skills {
				namespace Action{
					public interface IAction{
						void	settingEnemy( Enemy enemy );

						void	play( GameObject[] go );
					}
				}
			}
		}
	}
}
