/*
 * Base component for the pre-battle versus screen. Subclasses fill in Show and OnEnable. This
 * class plays the intro sound and camera move, then hands control to the battle. EndVS either
 * starts the fight or opens the how-to-play pages. StartBattle wires the local player into the
 * meter and crowd, enables the battle canvas and starts the battle animations. SoundPlayObj is
 * assigned only in the subclasses' OnEnable, so it must be set before VSSound runs.
 */
using UnityEngine;
using Game.UI.Sound;
using Game.Battle;
using Game.Battle.Wrestlers;
using Game.BattleAnime;

namespace Game.UI.Battle
{
    public class VSName : MonoBehaviour
    {
        /// <summary>
        /// Set by subclasses in OnEnable to the single- or multi-player battle controller; this
        /// class never reads it.
        /// </summary>
        protected Game.Battle.Main battleController;
        protected Game.UI.Sound.Play SoundPlayObj;

        public virtual void Show()
        {

        }

        public virtual void VSSound()
        {
            // Plays start sound 3, then snaps the main camera to a fixed position and rotation.
            SoundPlayObj.BattleStartSound(3);
            Camera.main.transform.position = new Vector3(3.66f, 13.22f, -8.5f);
            // With time 0 the rotation is applied at once, and iTween then calls the
            // VSCameraAnimation callback.
            iTween.RotateTo(Camera.main.gameObject, iTween.Hash("x", 356f, "y", 331f, "z", 355f, "time", 0.0f, "oncomplete", "VSCameraAnimation"));
        }

        public virtual void EndVS()
        {
            // Until the tutorial is complete the fight is not started; the how-to-play canvas
            // opens at page 1 and the versus canvas is hidden instead.
            if (SaveData.Progress.CompletesTutorial)
            {
                StartBattle();
                GameObject.FindWithTag("UIRoot").transform.FindChild("BattleCanvas/Timer").gameObject.SetActive(true);
                // The menu button is hidden only for a non-master multiplayer client; single play
                // and the master client both get it.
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
            else
            {
                transform.root.FindChild("HowToPlayCanvas").gameObject.SetActive(true);
                transform.root.FindChild("HowToPlayCanvas/1").gameObject.SetActive(true);
                transform.root.FindChild("VSCanvas").gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// スタートボタンの処理
        /// Mode, Player
        /// </summary>
        public void StartBattle()
        {
            var battleCanvas = transform.root.FindChild("BattleCanvas").gameObject;

            GameObject player;
            // Without an object tagged PlayerTag the method returns before changing anything, so
            // the battle canvas stays hidden and no animation starts.
            if (!GameObject.FindGameObjectWithTag("PlayerTag"))
            {
                return;
            }
            if (GlobalState.Instance.PlayMode == GlobalState.SINGLE_PLAY)
            {
                player = GameObject.FindGameObjectWithTag("PlayerTag");
            }
            else
            {
                // In multiplayer the local player is found by number, e.g. player number 2
                // resolves to BattleObject/Battle/Player2.
                int myNumber = GameObject.FindGameObjectWithTag("NetworkManager").transform.GetComponent<Game.MultiPlayer.NetworkManager>().GetPlayerNum;
                player = GameObject.Find("BattleObject/Battle/Player" + myNumber).gameObject;
            }
            battleCanvas.transform.FindChild("Meter").GetComponent<Meter>().Player = player.GetComponent<Player>();

            GameObject crowdObject = GameObject.Find("CrowdTop");
            crowdObject.GetComponent<Crowd>().Player = player.GetComponent<Player>();
            battleCanvas.SetActive(true);

            // Chooses which versus canvas to hide by the battle State flag, not by PlayMode.
            if (State.Instance.IsInMultiBattle)
            {
                transform.root.FindChild("MPVSCanvas").gameObject.SetActive(false);
            }
            else
            {
                transform.root.FindChild("VSCanvas").gameObject.SetActive(false);
            }
            Game.BattleAnime.Manager anime = GameObject.Find("BattleAnimeManager").GetComponent<Game.BattleAnime.Manager>();
            anime.startPlay();
        }

        protected Sprite FindSprite(Config.Character characterId)
        {
            int sheetNumber;
            int idNumber;
            // Each character maps to a sheet number and an index within that sheet; an unlisted
            // character throws.
            switch (characterId)
            {
                case Config.Character.Muttan:
                    sheetNumber = 1;
                    idNumber = 1;
                    break;
                case Config.Character.WildThunder:
                    sheetNumber = 1;
                    idNumber = 4;
                    break;
                case Config.Character.BallinFuzz:
                    sheetNumber = 1;
                    idNumber = 3;
                    break;
                case Config.Character.SmallWonder:
                    sheetNumber = 1;
                    idNumber = 2;
                    break;
                case Config.Character.Kuma:
                    sheetNumber = 2;
                    idNumber = 1;
                    break;
                case Config.Character.CrazyFoot:
                    sheetNumber = 2;
                    idNumber = 2;
                    break;
                case Config.Character.BlackMask:
                    sheetNumber = 2;
                    idNumber = 3;
                    break;
                case Config.Character.SilverTurtle:
                    sheetNumber = 3;
                    idNumber = 1;
                    break;
                case Config.Character.Owl1:
                    sheetNumber = 4;
                    idNumber = 1;
                    break;
                case Config.Character.Owl2:
                    sheetNumber = 4;
                    idNumber = 2;
                    break;
                default:
                    throw new System.ArgumentOutOfRangeException("characterId", "Character not found");

            }

            // Both numbers are zero-padded to two digits, e.g. SilverTurtle (3, 1) gives folder
            // Characters/chara0301 and sprite name chara_03_01_01.
            string dirPath = "Characters/chara" + sheetNumber.ToString("00") + idNumber.ToString("00");
            if (characterId == Config.Character.Muttan)
            {
                // Muttan's folder adds the saved player color as two more digits, e.g. color 2
                // gives Characters/chara010102, while the sprite name stays chara_01_01_01.
                int muttanColor = (int)SaveData.Progress.SelectedPlayerColor;
                dirPath += muttanColor.ToString("D2");
            }
            string name = "chara_" + sheetNumber.ToString("00") + "_01_" + idNumber.ToString("00");
            // Loads every sprite in the folder and returns the first one whose name matches; if
            // none matches, the same out-of-range exception is thrown.
            var sprites = Resources.LoadAll<Sprite>(dirPath);
            foreach (var sprite in sprites)
            {
                if (sprite.name == name)
                {
                    return sprite;
                }
            }
            throw new System.ArgumentOutOfRangeException("characterId", "Character not found");
        }
    }
}
