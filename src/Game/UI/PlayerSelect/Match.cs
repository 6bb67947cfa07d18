/*
 * A tappable stage block whose object name is the stage ID. Tapping an unlocked block plays a
 * sound, marks it selected in the parent MatchList and stores that ID in GlobalState.
 */
using UnityEngine;
using Game.UI.Sound;

namespace Game.UI.PlayerSelect 
{
	public class Match : MonoBehaviour 
	{
        Play SoundPlayObj;
		
		// Use this for initialization
		public void Start () 
		{
            SoundPlayObj = transform.root.gameObject.GetComponent<Play>();
		}
		
        /**
         * 選択したステージブロックのみを選択状態にする
         */
		public void Tap () 
		{
			if (transform.FindChild("Unlocked").gameObject.activeSelf) 
			{
                SoundPlayObj.TapSound(1);

                transform.parent.GetComponent<MatchList> ().SelectStageBlock (this.name);
				GlobalState.Instance.SelectedStageID = this.name;
			}
		}
	}
}
