/*
 * A click on this element leaves the battle screens. It hides the Battle object under BattleObject
 * and the battle result, multiplayer result and battle canvases, then shows the player select
 * canvas.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace Game.UI.Title
{
	public class Main : MonoBehaviour, IPointerClickHandler
	{
		private GameObject go;

		public void Start ()
		{
			go = GameObject.Find ("UIObject");
		}
		
		public void OnPointerClick (PointerEventData eventData) 
		{
			_click ();
		}

		private void _click ()
		{
			// GameObject.Find returns only active objects, so BattleObject must be active at click
			// time. Transform.FindChild also reaches inactive children such as the result
			// canvases.
			GameObject battleObj = GameObject.Find ("BattleObject").gameObject;
			GameObject battle = battleObj.transform.FindChild ("Battle").gameObject;
			battle.SetActive (false);

			//Battle Result
			go.transform.FindChild ("BattleResultCanvas").gameObject.SetActive (false);
			
			//MP Result
			go.transform.FindChild ("MPResultCanvas").gameObject.SetActive (false);
	
			//Battle
			go.transform.FindChild ("BattleCanvas").gameObject.SetActive (false);
			
			//Player Select
			go.transform.FindChild ("PlayerSelectCanvas").gameObject.SetActive (true);
		}
	}
}
