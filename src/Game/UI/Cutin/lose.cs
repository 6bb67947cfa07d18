/*
 * Replaces the cut-in with the special lose animation. It hides its own object, spawns an
 * AnimationSpecial under BattleObject and clears the wrestlers. Single play passes the winner's
 * character from the parent Play component; multiplayer passes no character.
 */
using UnityEngine;
using Game.Battle;
using Game.Battle.Wrestlers;
using Game.BattleAnime.Face;

namespace Game.UI.Cutin {
	public class Lose : MonoBehaviour {
		private void _loseAnimation() {
			if (GlobalState.Instance.PlayMode == GlobalState.MULTI_PLAY) {
				_multiLoseAnimation ();
			} else {
				_singleLoseAnimation ();
			}
		}

		private void _singleLoseAnimation() {
			// まず、cutin を非表示にして
			var cutinObj = gameObject;
			// The wrestler is read before CleanUpWrestlers runs at the end of this method.
			var wrestler = cutinObj.transform.parent.GetComponent<Play>().getWrestler();
			cutinObj.SetActive(false);

			var illustObj = _create ();
			illustObj.GetComponent<Game.BattleAnime.Special.Main>().lose(wrestler.Character.Id, 50);
			Game.Battle.State.Instance.CleanUpWrestlers ();
		}

		private void _multiLoseAnimation() {
			var cutinObj = gameObject;
			cutinObj.SetActive(false);

			var illustObj = _create ();
			illustObj.GetComponent<Game.BattleAnime.Special.Main>().lose(50);
			Game.Battle.State.Instance.CleanUpWrestlers ();
		}

		private GameObject _create() {
			var illustObj = Instantiate(Resources.Load("AnimationSpecial")) as GameObject;
			illustObj.name = "AnimationSpecial";
			illustObj.transform.parent = GameObject.Find("BattleObject").transform;
			illustObj.SetActive(true);
			return illustObj;
		}
	}
}
