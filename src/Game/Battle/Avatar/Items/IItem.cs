/*
 * Contract for avatar items that configure a GameObject, and separately its canvas image, from a
 * MotionParam.
 */
using UnityEngine;
using static Game.Battle.Avatar.Items.Const;

namespace Game{
	namespace Battle{
		namespace Avatar{
			namespace Items{
				public interface IItem{
					void	setting( GameObject go, MotionParam mp );

					void	canvasImageSetting( GameObject go, MotionParam mp );
				}
			}
		}
	}
}
