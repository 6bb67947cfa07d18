/*
 * Fills the player-select header block with the saved player name, skill name, character sprite
 * and equipped avatar sprite. Refresh runs from OnEnable and Start, and Save also calls it after
 * writing new names, so it reads everything again from Progress each time. Start also sets the
 * play button and header captions from message keys.
 */
using UnityEngine;
using UnityEngine.UI;
using Game.SaveData;

namespace Game.UI.PlayerSelect
{
	public class PlayerSelect : MonoBehaviour
	{
		private const string BUTTON_START_MATCH = "BUTTON_START_MATCH";
		private const string BUTTON_TOURNAMENT = "BUTTON_TOURNAMENT";
		int AvatarKey;

		/// <summary>
		/// Sprite for the selected character in the selected player colour, looked up again on
		/// every read.
		/// </summary>
		Sprite player_image { get {
				return AvatarState.FindCharacterImageSprite(
					Progress.SelectedCharacterID,
					(int)Progress.SelectedPlayerColor,
					1
				); }
		}

		Sprite avatar_image { get {
				return AvatarState.FindSelectedAvatarSprite(0); }
		}

		public void Start()
		{
			this.Refresh();

			this.transform.FindChild("PlayButton/Text").GetComponent<Text>().text =
				Config.Instance.GetMessageBy(BUTTON_START_MATCH);

			this.transform.FindChild("Header/Text").GetComponent<Text>().text =
				Config.Instance.GetMessageBy(BUTTON_TOURNAMENT);
		}

		public void OnEnable()
		{
			Refresh();
		}

		public void Refresh()
		{
			GameObject block_wrestler = this.transform.FindChild("BlockWrestler").gameObject;
			block_wrestler.transform.FindChild("PlayerName").GetComponent<Text>().text = Progress.PlayerName;
			block_wrestler.transform.FindChild("PlayerSkillName").GetComponent<Text>().text = Progress.SkillName;
			block_wrestler.transform.FindChild("PlayerEditButton/CharacterImage").GetComponent<Image>().sprite = this.player_image;

			block_wrestler.transform.FindChild("PlayerEditButton/AvatarImage").GetComponent<Image>().sprite = this.avatar_image;

			// The avatar slot is hidden when no avatar sprite is found and shown otherwise.
			if(block_wrestler.transform.FindChild("PlayerEditButton/AvatarImage").GetComponent<Image>().sprite == null) {
				block_wrestler.transform.FindChild("PlayerEditButton/AvatarImage").gameObject.SetActive(false);
			}else {
				block_wrestler.transform.FindChild("PlayerEditButton/AvatarImage").gameObject.SetActive(true);
			}

			// Records player select as the page currently in view in the shared state.
			GlobalState.Instance.viewPageStatus = GlobalState.PageStatus.PlayerSelect;

			// Character 2 is drawn at scale 0.6 and all others at 0.4, with the avatar image
			// scaled to match the character.
			if(Progress.SelectedCharacterID == 2) {
				block_wrestler.transform.FindChild("PlayerEditButton/CharacterImage").localScale = new Vector3(0.6f, 0.6f, 0.6f);
				block_wrestler.transform.FindChild("PlayerEditButton/AvatarImage").localScale = new Vector3(0.6f, 0.6f, 0.6f);
			}else {
				block_wrestler.transform.FindChild("PlayerEditButton/CharacterImage").localScale = new Vector3(0.4f, 0.4f, 0.4f);
				block_wrestler.transform.FindChild("PlayerEditButton/AvatarImage").localScale = new Vector3(0.4f, 0.4f, 0.4f);
			}
		}
	}
}
