/*
 * Ends the tutorial and hands over to the real battle when tapped. Start caches the root object
 * and its Play sound component, so it must run before Tap. Tap reads the tutorial step from
 * HowToPlayCanvas, plays the tap sound and starts the battle through the VSName on VSCanvas. It
 * then hides the tutorial canvas, resets the Ready marker's scale to 1, shows the menu button,
 * timer and Enemy1, and records the tutorial as complete in Progress.
 */
using UnityEngine;
using UnityEngine.UI;
using Game.SaveData;
using Game.UI.Battle;
using Game.UI.Sound;

namespace Game.UI.HowToPlay
{
    public class OKButton : MonoBehaviour
    {
        private GameObject go;
        private Play SoundPlayObj;

        // Use this for initialization
        public void Start()
        {
            go = transform.root.gameObject;
            SoundPlayObj = transform.root.gameObject.GetComponent<Play>();
        }

        public void Tap()
        {
            GameObject objectUI = SingletonMonoBehaviour<UIObject>.Instance.transform.FindChild("HowToPlayCanvas").gameObject;
            
            HowToPlayCanvas howToPlayCanvas = objectUI.GetComponent<HowToPlayCanvas>();
            
            // Only task number 5 fades BattleCanvas back in to full alpha; any other step leaves
            // its alpha unchanged.
            switch(howToPlayCanvas.TaskNum){
                case 5:
                    GameObject.FindWithTag("UIRoot").transform.FindChild("BattleCanvas").GetComponent<CanvasGroup>().alpha = 1.0f;
                    break;
            }

            SoundPlayObj.TapSound(1);

            go.transform.FindChild("VSCanvas").gameObject.GetComponent<VSName>().StartBattle();
            go.transform.FindChild("HowToPlayCanvas").gameObject.SetActive(false);

            GameObject.Find("BattleObject/Battle/Ready").transform.localScale = new Vector3(1, 1, 1);
            GameObject.FindWithTag("UIRoot").transform.FindChild("BattleCanvas/MenuButton").gameObject.SetActive(true);
            GameObject.FindWithTag("UIRoot").transform.FindChild("BattleCanvas/Timer").gameObject.SetActive(true);
            GameObject.Find("BattleObject/Battle").transform.FindChild("Enemy1").gameObject.SetActive(true);

            Progress.CompleteTutorial();
        }

    }
}
