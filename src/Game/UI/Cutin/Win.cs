/*
 * Plays the victory cut-in. It hides this cut-in object, spawns the special-animation prefab under
 * BattleObject and starts its win sequence with a randomly chosen skill, then asks the battle
 * state to clean up the wrestlers. Multiplayer passes only the skill; single play also passes the
 * winner's character id.
 */
using Game.BattleAnime.Special;
using Game.Battle;

namespace Game.UI.Cutin
{
  public class Win : UnityEngine.MonoBehaviour
  {
    private void _winAnimation()
    {
      if (GlobalState.Instance.PlayMode == GlobalState.MULTI_PLAY) {
        _multiWinAnimation();
      } else {
        _singleWinAnimation();
      }
    }

    private void _singleWinAnimation()
    {
      // The wrestler comes from the Play component on the parent. It is read before this object is
      // deactivated and before CleanUpWrestlers runs.
      Game.Battle.Wrestlers.Wrestler wrestler = gameObject.transform.parent.GetComponent<Play>().getWrestler();

      gameObject.SetActive(false);
      UnityEngine.GameObject anime = _create();

      int skillId = _createSkill();
      anime.GetComponent<Game.BattleAnime.Special.Main>().win(wrestler.Character.Id, skillId);
      Game.Battle.State.Instance.CleanUpWrestlers();
    }

    private void _multiWinAnimation()
    {
      gameObject.SetActive(false);

      UnityEngine.GameObject anime = _create();
      int skillId = _createSkill();
      anime.GetComponent<Game.BattleAnime.Special.Main>().win(skillId);
      Game.Battle.State.Instance.CleanUpWrestlers();
    }

    private UnityEngine.GameObject _create()
    {
      UnityEngine.GameObject anime = UnityEngine.Object.Instantiate(
        UnityEngine.Resources.Load("AnimationSpecial")) as UnityEngine.GameObject;
      anime.name = "AnimationSpecial";
      anime.transform.parent = UnityEngine.GameObject.Find("BattleObject").transform;
      anime.SetActive(true);

      return anime;
    }

    private int _createSkill()
    {
      int skillId;
      // Range on ints returns 1 to 99. So 51 to 99 (49 values) give skill 1, and 1 to 50 give
      // skill 2.
      if (UnityEngine.Random.Range(1, 100) > 50) {
        skillId = 1;
      } else {
        skillId = 2;
      }

      return skillId;
    }
  }
}
