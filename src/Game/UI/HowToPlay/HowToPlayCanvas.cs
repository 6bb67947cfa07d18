/*
 * Runs the tutorial as a sequence of numbered tasks held in TaskNum, each with a child object
 * named by its number. Rope and jump triggers reported through SuccessTrigger finish tasks 1 to 5,
 * and Update finishes task 6 once the battle meter reports FEVER. Update also applies per-task
 * rules every frame: the player is pinned to its start position through task 4, the enemy is
 * hidden through task 6, and the battle UI is hidden in task 5 and shown in task 6.
 */
using UnityEngine;
using UnityEngine.UI;
using Game.UI.Battle;

namespace Game.UI.HowToPlay
{
    public class HowToPlayCanvas : MonoBehaviour
    {
        const string HEADER_TUTORIAL = "HEADER_TUTORIAL";
        
        private Vector3 PlayerDefaultPos;
        public int TaskNum;
        public string TaskNumCanvas;

        private Game.UI.Sound.Play SoundPlayObj;

        void Start()
        {
            transform.FindChild("Header/Text").GetComponent<Text>().text = Config.Instance.GetMessageBy(HEADER_TUTORIAL);

            // Update resets the player to this position every frame while TaskNum is at most 4.
            PlayerDefaultPos = GameObject.FindWithTag("PlayerTag").transform.position;
            TaskNum = 1;
            TaskNumCanvas = TaskNum.ToString();

            SoundPlayObj = transform.root.gameObject.GetComponent<Game.UI.Sound.Play>();

            // Scaling the Ready object to zero hides it without deactivating it.
            GameObject.Find("BattleObject/Battle/Ready").transform.localScale = new Vector3 (0f, 0f, 0f);

        }

        void Update()
        {
            // タスク6でフィーバー状態になったら成功
            if (TaskNum == 6)
            {
                GameObject.FindWithTag("UIRoot").transform.FindChild("BattleCanvas").GetComponent<CanvasGroup>().alpha = 1;

                Meter MeterObj = GameObject.FindWithTag("UIRoot").transform.FindChild("BattleCanvas/Meter").GetComponent<Meter>();
                string mode = MeterObj.speedMode;
                if (mode == "FEVER")
                {
                    // Moving TaskNum past 6 makes this check fire only once; Success still hides
                    // child "6", because TaskNumCanvas has not changed yet.
                    TaskNum += 1;
                    Success();

                }
            }

            // ロープから出るまでEnemy非表示
            if (TaskNum <= 6 && GameObject.FindWithTag("Enemy")) {
                GameObject.FindWithTag ("Enemy").SetActive (false);
            }

            // ロープに出るまで位置調整
            if (TaskNum <= 4) {
                GameObject.FindWithTag ("PlayerTag").transform.position = PlayerDefaultPos;
            }

            // タスク5でロープから中央に出たときにUI非表示
            if (TaskNum == 5) {
                GameObject.FindWithTag ("UIRoot").transform.FindChild ("BattleCanvas").GetComponent<CanvasGroup> ().alpha = 0;
            }
        }

        public void SuccessTrigger(string Trigger)
        {
            // Triggers are ignored while Success is showing, so one trigger cannot finish two
            // tasks in a row; each task accepts only its own trigger, for example task 2 accepts
            // only "NorthRope".
            if (! transform.FindChild("Success").gameObject.activeSelf)
            {

                if (TaskNum == 1 && Trigger == "WestRope") 
                {
                    Success();
                }

                if (TaskNum == 2 && Trigger == "NorthRope") 
                {
                    Success();
                }

                if (TaskNum == 3 && Trigger == "EastRope") 
                {
                    Success();
                }

                if (TaskNum == 4 && Trigger == "SouthRope") 
                {
                    Success();
                }

                if (TaskNum == 5 && Trigger == "Jump") 
                {
                    Success();
                }
            }
        }

        /// <summary>
        /// Hides the finished task's object, advances TaskNum and its string name, then shows
        /// Success and plays a cheer.
        /// </summary>
        private void Success()
        {
            transform.FindChild(TaskNumCanvas).gameObject.SetActive(false);
            TaskNum += 1;
            TaskNumCanvas = TaskNum.ToString();
            transform.FindChild("Success").gameObject.SetActive(true);
            SoundPlayObj.crowdCheer(1);

        }

    }
}
