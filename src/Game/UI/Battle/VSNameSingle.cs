/*
 * Single-player versus screen. On enable it initializes the single-player battle controller. Show
 * fills both sides from saved progress and the selected stage's configuration. The
 * inspector-linked fields hold the player's name, skill and portrait and the enemy side. The
 * PlayerPanel child shows the selected character with its avatar, and the enemy side shows the
 * stage's first enemy plus how many enemies the stage has.
 */
using UnityEngine;

namespace Game.UI.Battle
{
    public class VSNameSingle : VSName
    {

        /// <summary>
        /// UI references assigned in the inspector; Show writes to each of them.
        /// </summary>
        [SerializeField]
        private UnityEngine.UI.Text playerName;
        [SerializeField]
        private UnityEngine.UI.Text playerSkillName;
        [SerializeField]
        private UnityEngine.UI.Image PlayerImage;
        [SerializeField]
        private UnityEngine.UI.Image enemySmallImage;
        [SerializeField]
        private UnityEngine.UI.Image enemyLargeImage;
        [SerializeField]
        private UnityEngine.UI.Text enemyName;
        [SerializeField]
        private UnityEngine.UI.Text enemySkillName;
        [SerializeField]
        private UnityEngine.UI.Text enemyCount;

        public void Start()
        {

        }

        public void OnEnable()
        {
            SoundPlayObj = transform.root.gameObject.GetComponent<Game.UI.Sound.Play>();
            // SoundPlayObj is set here so the base VSSound can use it, and the battle controller
            // is initialized on every enable.
            battleController = GameObject.Find("BattleController").gameObject.GetComponent<Game.Battle.MainSingle>();
            battleController.InitializeGame();
        }

        public override void Show()
        {
            playerName.GetComponent<UnityEngine.UI.Text>().text = SaveData.Progress.PlayerName;
            playerSkillName.GetComponent<UnityEngine.UI.Text>().text = SaveData.Progress.SkillName;
            // This image always comes from the Muttan sheet through FindSprite, in the saved
            // player color, whichever character is selected.
            PlayerImage.GetComponent<UnityEngine.UI.Image>().sprite = FindSprite(Config.Character.Muttan);

            //敵情報
            var stageConfig = Config.Instance.StageAt(GlobalState.Instance.SelectedStageID);
            var enemyId = stageConfig.EnemyCharacterID_0;
            var enemyConfig = Config.Instance.CharacterAt(enemyId);

            // The first four characters use the small enemy image and the other six the large one;
            // an ID outside both groups leaves both images as they were.
            switch (enemyId)
            {
                case Config.Character.Muttan:
                case Config.Character.SmallWonder:
                case Config.Character.BallinFuzz:
                case Config.Character.WildThunder:
                    enemySmallImage.gameObject.SetActive(true);
                    enemyLargeImage.gameObject.SetActive(false);
                    enemySmallImage.GetComponent<UnityEngine.UI.Image>().sprite = FindSprite(enemyId);
                    break;
                case Config.Character.Kuma:
                case Config.Character.CrazyFoot:
                case Config.Character.BlackMask:
                case Config.Character.SilverTurtle:
                case Config.Character.Owl1:
                case Config.Character.Owl2:
                    enemySmallImage.gameObject.SetActive(false);
                    enemyLargeImage.gameObject.SetActive(true);
                    enemyLargeImage.GetComponent<UnityEngine.UI.Image>().sprite = FindSprite(enemyId);
                    break;
            }
            enemyName.GetComponent<UnityEngine.UI.Text>().text = enemyConfig.Name;
            enemySkillName.GetComponent<UnityEngine.UI.Text>().text = enemyConfig.SkillName;
            string enemyCountText;
            // The count comes from the first empty ID among slots 1 to 3, e.g. slot 1 set and slot
            // 2 zero gives x2; with all three set the count is 4.
            if (stageConfig.EnemyCharacterID_1 == 0)
            {
                enemyCountText = "1";
            }
            else if (stageConfig.EnemyCharacterID_2 == 0)
            {
                enemyCountText = "2";
            }
            else if (stageConfig.EnemyCharacterID_3 == 0)
            {
                enemyCountText = "3";
            }
            else
            {
                enemyCountText = "4";
            }

            enemyCount.GetComponent<UnityEngine.UI.Text>().text = "x" + enemyCountText;

            //プレイヤー情報
            var playerPanel = transform.FindChild("PlayerPanel");
            var image = playerPanel.FindChild("Character/CharacterImage");
            image.GetComponent<UnityEngine.UI.Image>().sprite = AvatarState.FindCharacterImageSprite(SaveData.Progress.SelectedCharacterID, (int)SaveData.Progress.SelectedPlayerColor, 1);

            //アバター
            if (AvatarState.FindSelectedAvatarSprite(0) == null)
            {
                image.FindChild("Avatar").gameObject.SetActive(false);
            }
            else
            {
                image.FindChild("Avatar").gameObject.SetActive(true);
                image.FindChild("Avatar").gameObject.GetComponent<UnityEngine.UI.Image>().sprite = AvatarState.FindSelectedAvatarSprite(0);
            }
            playerPanel.FindChild("Character/Name").GetComponent<UnityEngine.UI.Text>().text = SaveData.Progress.PlayerName;
            playerPanel.FindChild("Character/Skill").GetComponent<UnityEngine.UI.Text>().text = SaveData.Progress.SkillName;

            // The negative x scale mirrors the portrait; character 2 is drawn larger, 0.75 against
            // 0.4.
            if (SaveData.Progress.SelectedCharacterID == 2)
            {
                image.localScale = new Vector3(-0.75f, 0.75f, 0.75f);
            }
            else
            {
                image.localScale = new Vector3(-0.4f, 0.4f, 0.4f);
            }
        }
    }
}
