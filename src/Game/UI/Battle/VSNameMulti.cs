/*
 * Multiplayer versus screen. On enable it removes panels left from an earlier showing, reopens the
 * template panel and initializes the multiplayer battle controller. Show clones the template once
 * for each occupied MasterSync slot, fills in the clone's character, avatar, name and skill, and
 * then hides the template. EndVS skips the base tutorial check and always starts the battle.
 */
using UnityEngine;
using System;

namespace Game.UI.Battle
{
    public class VSNameMulti : VSName
    {
        [Serializable]
        public class ShowPlayer
        {
            public UnityEngine.UI.Text name;  //name
            public UnityEngine.UI.Text skillName;   //skillName
            public UnityEngine.UI.Image image;    //image
        }


        /// <summary>
        /// VSScene
        /// </summary>
        public void OnEnable()
        {
            var playerPanels = transform.FindChild("PlayerPanels").gameObject;

            playerPanels.transform.FindChild("Panel").gameObject.SetActive(true);

            // Destroy only takes effect at the end of the frame, so the loop can still walk the
            // children it removes; only clones named PlayerPanel go, and the template Panel stays.
            foreach (Transform child in playerPanels.transform)
            {
                if (child.gameObject.name == "PlayerPanel")
                {
                    Destroy(child.gameObject);
                }
            }
            // Sets the sound player that the base VSSound uses, and initializes the multiplayer
            // controller on every enable.
            SoundPlayObj = transform.root.gameObject.GetComponent<Sound.Play>();
            battleController = GameObject.Find("BattleController").gameObject.GetComponent<Game.Battle.MainMulti>();
            battleController.InitializeGame();
        }

        public void Start()
        {
        }

        public override void Show()
        {
            var panel = gameObject.transform.FindChild("PlayerPanels/Panel").gameObject;
            var masterSync = FindObjectOfType<Game.MultiPlayer.MasterSync>();

            int shownCount = 0;
            // Reads four slots; an ID of zero or less marks an empty slot.
            for (int i = 0; i < 4; i++)
            {
                var status = masterSync.GetStatus(i);
                // Skipped slots do not advance shownCount, so mirroring follows the order of the panels
                // shown, not the slot index.
                if (status.ID <= 0)
                {
                    continue;
                }
                var newPanel = (GameObject)Instantiate(panel);
                newPanel.name = "PlayerPanel";

                // SetParent keeps the world transform by default, which can change local scale, so
                // the clone's scale is reset to one afterwards.
                newPanel.transform.SetParent(panel.transform.parent.transform);
                newPanel.transform.localScale = Vector3.one;

                //キャラクター
                var characterImage = newPanel.transform.FindChild("CharacterImage").gameObject;
                characterImage.GetComponent<UnityEngine.UI.Image>().sprite = AvatarState.FindCharacterImageSprite(status.characterId, status.color, 1);

                //アバター
                var avatarImage = characterImage.transform.FindChild("Avatar");
                // The avatar is hidden when no Muttan avatar sprite exists for the slot's avatar
                // value; the image scale is set only when the avatar shows, 0.6 for character 2
                // and 0.5 for others.
                if (AvatarState.FindMuttanAvatarSprite((AvatarState.Param)status.avator, 0) == null)
                {
                    avatarImage.gameObject.SetActive(false);
                }
                else
                {
                    avatarImage.gameObject.SetActive(true);
                    avatarImage.gameObject.GetComponent<UnityEngine.UI.Image>().sprite = AvatarState.FindAvatarSprite<AvatarState.Param>((Config.Character)status.characterId, (AvatarState.Param)status.avator, 0);
                    if (status.characterId == 2)
                    {
                        characterImage.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
                    }
                    else
                    {
                        characterImage.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                    }
                }
                //プレイヤー名
                newPanel.transform.FindChild("Name").GetComponent<UnityEngine.UI.Text>().text = status.name;
                //スキル名
                newPanel.transform.FindChild("Skill").GetComponent<UnityEngine.UI.Text>().text = status.skill;

                // Even-numbered shown panels get a negative x scale that mirrors the character;
                // this replaces the scale set above. E.g. slot IDs 5, 0, 7, 9 give panels for
                // slots 0, 2 and 3 with counts 0, 1, 2, so slots 0 and 3 are mirrored.
                if (shownCount % 2 == 0)
                {
                    newPanel.transform.FindChild("CharacterImage").gameObject.GetComponent<UnityEngine.UI.Image>().rectTransform.localScale = new Vector3(-0.5f, 0.5f, 0.5f);
                }
                else
                {

                }
                ++shownCount;
            }
            // The template is hidden only after the loop, so it can be cloned throughout; the next
            // OnEnable shows it again.
            panel.SetActive(false);
        }

        public override void EndVS()
        {
            // Starts the battle without a tutorial check, shows the timer, and shows the menu
            // button unless this is a non-master multiplayer client.
            StartBattle();
            GameObject.FindWithTag("UIRoot").transform.FindChild("BattleCanvas/Timer").gameObject.SetActive(true);
            if (GlobalState.Instance.PlayMode == GlobalState.MULTI_PLAY)
            {
                if (PhotonNetwork.isMasterClient)
                {
                    GameObject.FindWithTag("UIRoot").transform.FindChild("BattleCanvas/MenuButton").gameObject.SetActive(true);
                }
                else
                {
                    GameObject.FindWithTag("UIRoot").transform.FindChild("BattleCanvas/MenuButton").gameObject.SetActive(false);
                }
            }
            else
            {
                GameObject.FindWithTag("UIRoot").transform.FindChild("BattleCanvas/MenuButton").gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Adds nothing to the base sound and camera move.
        /// </summary>
        public override void VSSound()
        {
            base.VSSound();
        }
    }
}
