/*
 * Gives UI scripts one component to call for sounds. Start adds a Game.Sound.Manager to this
 * GameObject, and each public method passes its argument on to one call on that manager. Other
 * scripts find this component on their root GameObject.
 */
using UnityEngine;

namespace Game.UI.Sound
{
	public class Play : MonoBehaviour
	{
		private Game.Sound.Manager SoundManager;

		void Start ()
		{
			// Any method called before Start runs finds SoundManager still null.
			SoundManager = this.gameObject.AddComponent<Game.Sound.Manager> ();
		}

		public void TapSound(int flag)
		{
			SoundManager.tapSound (flag);
		}

		public void CancelSound (int flag)
		{
			SoundManager.cancelSound (flag);
		}

		public void BattleStartSound(int flag)
		{
			SoundManager.battleSound (flag);
		}

		public void battleWinSound(int flag)
		{
			SoundManager.battleWinSound (flag);
		}

		public void battleLoseSound (int flag)
		{
			SoundManager.battleBooSound (flag);
		}

		public void characterVoiceSound (int character_id)
		{
			// The second argument is always 2, so callers choose only the character.
			SoundManager.CharacterVoice(character_id, 2);
		}
		
		public void crowdCheer(int flag)
		{
			SoundManager.specialCheersSound (flag);
		}

		public void rankUpSound (int flag)
		{
			SoundManager.playerRankUpSound (flag);
		}

		public void coinSound (int flag)
		{
			SoundManager.coinSound (flag);
		}

		public void cheersSpecialSound (int flag)
		{
			SoundManager.specialCheersSound (flag);
		}

		public void CutinSound ()
		{
			SoundManager.CutinSound ();
		}

		public void stop ()
		{
			SoundManager.stop ();
		}
	}
}
