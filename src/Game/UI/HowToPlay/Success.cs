/*
 * Advances the tutorial when a task is completed. Start finds the shared HowToPlayCanvas, whose
 * TaskNum and TaskNumCanvas drive Done. Up to task 6, Done reveals the sibling panel named by
 * TaskNumCanvas and hides this one. Panel "5" also starts the battle, and panel "6" shows
 * BattleCanvas without its timer and menu button. Past task 6, Done swaps the header and skip
 * button for the OK button.
 */
using UnityEngine;
using Game.UI.Battle;

namespace Game.UI.HowToPlay
{
	public class Success : MonoBehaviour
	{
        private HowToPlayCanvas HowToPlayCanvas;

		// Use this for initialization
		public void Start ()
		{
			HowToPlayCanvas = GameObject.FindWithTag("UIRoot").transform.FindChild("HowToPlayCanvas").GetComponent<HowToPlayCanvas>();
		}

        /**
         * 成功
         */
		public void Done()
		{
			// The VSNameSingle component is held through its VSName type and is used only when the
			// next panel is "5".
			VSName vsMode = GameObject.FindWithTag("UIRoot").transform.FindChild("VSCanvas").GetComponent<VSNameSingle>();

            if (HowToPlayCanvas.TaskNum <= 6) {
                transform.parent.FindChild(HowToPlayCanvas.TaskNumCanvas).gameObject.SetActive(true);
            }
            
            gameObject.SetActive(false);
			
			if (HowToPlayCanvas.TaskNumCanvas == "5") {
				vsMode.StartBattle();
			}

            if(HowToPlayCanvas.TaskNumCanvas == "6"){
                GameObject.FindWithTag("UIRoot").transform.FindChild("BattleCanvas").gameObject.SetActive(true);
                GameObject.FindWithTag("UIRoot").transform.FindChild("BattleCanvas/Timer").gameObject.SetActive(false);
                GameObject.FindWithTag("UIRoot").transform.FindChild("BattleCanvas/MenuButton").gameObject.SetActive(false);
            }
            if(HowToPlayCanvas.TaskNum > 6) {
                transform.parent.transform.FindChild("Header").gameObject.SetActive(false);
                transform.parent.transform.FindChild("SkipButton").gameObject.SetActive(false);
                transform.parent.transform.FindChild("OKButton").gameObject.SetActive(true);
            }
        }
	}
}
