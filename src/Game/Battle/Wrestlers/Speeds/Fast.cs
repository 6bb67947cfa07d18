/*
 * Fast speed tier: scales damage by FastDamageRatio, read from the player config of the saved
 * selected character, not of the attacker.
 */
using UnityEngine;
using Game;

namespace Game.Battle.Wrestlers.Speeds
{

	public class Fast : Speed {

		public Fast ()
		{
			//none
		}
		
		public override float MultiplyDamageRatio (int damage)
		{
			float damageFloat = damage;
			Config.PlayerConfig config = Config.Instance.playerConfigAt ((Config.Character)SaveData.Progress.SelectedCharacterID);
			return damageFloat * config.Speed.FastDamageRatio;
		}
	}
}
