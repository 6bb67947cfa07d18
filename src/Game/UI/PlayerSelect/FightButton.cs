/*
 * Starts a battle from the player-select screen. ClickFight hides the select panel, stops the menu
 * BGM, shows the battle objects and loads the Animation prefab under BattleObject. It then shows
 * the single or multiplayer VS canvas chosen by isMultiBattle and records that choice in the
 * battle State.
 */
using UnityEngine;
using Game.UI.Sound;

namespace Game.UI.PlayerSelect 
{
	public class FightButton : MonoBehaviour 
	{
        public bool isMultiBattle;
        GameObject go;
        Play SoundPlayObj;
        
		// Use this for initialization
		void Start () 
		{
			go = GameObject.Find("UIObject");
            SoundPlayObj = transform.root.gameObject.GetComponent<Play>();
        }
        
        /// <summary>
        /// 対戦開始ボタンを押した時の動作
        /// </summary>
        public void ClickFight()
		{
            SoundPlayObj.TapSound(1);

			gameObject.transform.parent.gameObject.SetActive(false);
			
			// BGM停止
			GameObject camera = GameObject.Find("Main Camera");
			AudioSource audio = camera.GetComponent<AudioSource>();
			audio.Stop();
			
            //VSSingleまたはVSMultiの表示
			string vsCanvasName = isMultiBattle ? "MPVSCanvas" : "VSCanvas";
            
            //バトル画面表示
            GameObject.Find("BattleObject").transform.FindChild("Battle").gameObject.SetActive(true);
            
			//アニメーション読込
			GameObject animation = Instantiate(Resources.Load("Animation")) as GameObject;
			// Renamed so the instance keeps the plain name "Animation" instead of the "(Clone)"
			// suffix that Instantiate adds.
			animation.name = "Animation";
			animation.transform.parent = GameObject.Find("BattleObject").transform;
			
			GameObject VSObj = go.transform.FindChild(vsCanvasName).gameObject;
			VSObj.SetActive(true);
			VSObj.GetComponent<Game.UI.Battle.VSName>().Show();

			Game.Battle.State.Instance.IsInMultiBattle = isMultiBattle;
		}
	}
}
