/*
 * Holds one player's lobby status and syncs it through a PhotonStream. Init fills defaults from
 * Config and the saved character choice, and Set stores values given by the lobby. Serialize sends
 * eight fields in a fixed order. The reader copies every received field onto this object and
 * rebuilds the host canvas only when a displayed field changed.
 */
using UnityEngine;

namespace Game.MultiPlayer
{
    // 送受信クラス
    public class Status
    {
		/// <summary>
		/// ID 0 marks an empty slot; Init and ReSet both return to it.
		/// </summary>
		public static readonly int NOT_JOIN = 0;

		// 格納するステータス
		public int ID;
		public int number;
		public int color;
		public string name;
		public string skill;
		public int avator;
		public bool isDown;
		public int characterId;

		public Status()
		{
			Init ();
		}

		///  プレイヤーステータス初期化
		public void Init()
		{
			ID = NOT_JOIN;
			number = 0;
			color = 1;
			name = Config.Character.Muttan.ToString ();
			skill = Config.Instance.CharacterAt (Config.Character.Muttan).SkillName;
			avator = 0;
			characterId = Game.SaveData.Progress.SelectedCharacterID;
			// Every branch sets avator to 0, so the chosen character does not change the default.
			switch ((Config.Character)characterId) {
				case Config.Character.Muttan:
					avator = 0;
					break;
				case Config.Character.BuBu:
					avator = 0;
					break;
				default:
					avator = 0;
					break;
			}

			isDown = false;
		}

		///  プレイヤーステータス設定
		public void Set(int ID, int playerNumber, int selectedPlayerColor, string playerName, string skillName, int equipAvator, int characterId)
		{
			this.ID = ID;
			this.number = playerNumber;
			this.color = selectedPlayerColor;
			this.name = playerName;
			this.skill = skillName;
			this.avator = equipAvator;
			this.characterId = characterId;
			isDown = false;
		}

		///  プレイヤーステータスリセット
		public void ReSet()
		{
			Init ();
		}

		// 表示に関わる値が変わったか
		private bool isVisualUpdate(Status status)
		{
			// Returns true at the first field that differs. isDown is not compared, so a player
			// going down alone does not redraw the canvas.
			if (this.ID != status.ID) {
				return true;
			}
			if (this.number != status.number) {
				return true;
			}
			if (this.color != status.color) {
				return true;
			}
			if (this.name != status.name) {
				return true;
			}
			if (this.skill != status.skill) {
				return true;
			}
			if (this.avator != status.avator) {
				return true;
			}
			if (this.characterId != status.characterId) {
				return true;
			}
			return false;
		}
       // 送受信
		public void Serialize(PhotonStream stream)
        {
            // 送信側
            if (stream.isWriting)
            {
				stream.SendNext (ID);
				stream.SendNext (number);
				stream.SendNext (color);
				stream.SendNext (name);
				stream.SendNext (skill);
				stream.SendNext (avator);
				stream.SendNext (characterId);
				stream.SendNext (isDown);
            }
            // 受信側
            else
            {
				// Reads into a temporary object so the old values stay available for the
				// comparison. The read order must mirror the write order above, or the casts fail.
				Status recStatus = new Status ();

				recStatus.ID = (int)stream.ReceiveNext ();
				recStatus.number = (int)stream.ReceiveNext ();
				recStatus.color = (int)stream.ReceiveNext ();
				recStatus.name = (string)stream.ReceiveNext ();
				recStatus.skill = (string)stream.ReceiveNext ();
				recStatus.avator = (int)stream.ReceiveNext ();
				recStatus.characterId = (int)stream.ReceiveNext ();
				recStatus.isDown = (bool)stream.ReceiveNext ();

				if (isVisualUpdate (recStatus)) {
					this.ID = recStatus.ID;
					this.number = recStatus.number;
					this.color = recStatus.color;
					this.name = recStatus.name;
					this.skill = recStatus.skill;
					this.avator = recStatus.avator;
					this.characterId = recStatus.characterId;
					this.isDown = recStatus.isDown;
					// Rebuilds the waiting-room UI; this does nothing while the host canvas is
					// inactive.
					NetworkManager.InitMPHostCanvas ();
				} else {
					this.ID = recStatus.ID;
					this.number = recStatus.number;
					this.color = recStatus.color;
					this.name = recStatus.name;
					this.skill = recStatus.skill;
					this.avator = recStatus.avator;
					this.characterId = recStatus.characterId;
					this.isDown = recStatus.isDown;
				}
            }
        }
    }
}
