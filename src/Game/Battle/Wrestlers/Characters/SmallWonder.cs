/*
 * Runs the SmallWonder enemy's skill. When the skill starts, the enemy is squashed with a scale
 * tween, lifted to a fixed height and sent off in a random horizontal direction. While the skill
 * runs, each physics step is timed and speed-limited. _skillMotion records the enemy's position
 * and scale in fields, and _skillStopMotion reads them back to undo the squash and the lift. The
 * start must therefore run before the stop for the same skill. Either the physics step or a skill
 * hit calls stopSkill once inviteSkillTime reaches SkillAttackTimer.
 */
using System;
using System.Collections;
using UnityEngine;

using Game.Battle.Wrestlers.Motion.Enemys;

namespace Game.Battle.Wrestlers.Characters
{
	public class SmallWonder : Character
	{
		/// <summary>
		/// Only Y is restored from this value. X and Z keep wherever the skill carried the enemy.
		/// </summary>
		private Vector3 before_pos;		// 敵の移動前の座標情報
		private GameObject target;		// 一時的なオブジェクト保持
		private Vector3 before_scale;	// 敵の移動前の大きさの情報

		public SmallWonder(Config.CharacterConfig config) : base(config) { }
		
		/// <summary>
		/// Runs every physics step. During the skill it adds fixedDeltaTime to inviteSkillTime and
		/// caps the speed at the configured maximum, then returns early. The reset below therefore
		/// only runs while the skill is idle, so the next skill is timed from zero.
		/// </summary>
		public override void DelegateFixedUpdate(Enemy enemy)
		{
			if (IsSkillInvoked)
			{
				inviteSkillTime += Time.fixedDeltaTime;
				LimitSpeed(enemy, Game.Config.Instance.Speed.Maximum);
				if (inviteSkillTime >= SkillAttackTimer) stopSkill(enemy);
				return;
			}
			inviteSkillTime = 0;
		}
		
		public override void InvokeSkill(Enemy enemy)
		{
			// Invocations while the skill is already active are ignored, so a second call cannot
			// re-record the pre-skill position or scale.
			if (!IsSkillInvoked)
			{
				base.InvokeSkill(enemy);
				_skillMotion(enemy);	// ぐにゃぐにゃしだす『誘惑』演出
				float max = Game.Config.Instance.Speed.Maximum;
				// Range(0, max) - max/2 gives each component in [-max/2, max/2]. For example, with
				// max 10 a roll of 7 gives 2. Y is zero, so the launch stays horizontal.
				float vx = UnityEngine.Random.Range(0f, max) - max / 2;
				float vz = UnityEngine.Random.Range(0f, max) - max / 2;;

				enemy.GetComponent<Rigidbody>().velocity = new Vector3(vx, 0, vz);
			}
		}
		
		/// <summary>
		/// A hit damages the player and adjusts the player's speed. The tackle animation plays only
		/// when the player is not in fever. The skill can also end here if its time is already used
		/// up.
		/// </summary>
		protected override void HitSkill(Enemy enemy, Player player)
		{
			player.Damage(AttackPower);
			player.playerSpeedAdjustment();
			if ( ! player.Speed.IsFever()) BattleAnimeManager.special(BattleAnime.Const.SPECIAL_ENEMY_TAIATARI_MOTION, enemy.gameObject, player.gameObject);
			if (inviteSkillTime >= SkillAttackTimer) stopSkill(enemy);
		}

		private void _skillMotion(Enemy enemy)
		{
			// The pre-skill position and scale must be captured before the tween below starts
			// changing the scale.
			target = enemy.gameObject;
			before_pos = target.transform.position;						// 敵の移動前の座標を記録
			before_scale = target.transform.localScale;					// 敵の移動前の大きさを記録

			// --------  ここから演出の記述  --------
			Hashtable easingData = new Hashtable();
			easingData.Add("x", -0.6f);							// X方向に -0.6の大きさへ変更
			easingData.Add("y", 0.6);							// Y方向に 0.6の大きさへ変更
			easingData.Add("z", 0.6);							// Z方向に 0.6の大きさへ変更
			easingData.Add("EaseType", iTween.EaseType.linear);	// イーズ
			easingData.Add("time", 0.3f);						// 0.3 秒のタイム
			iTween.ScaleTo(enemy.gameObject, easingData);					// 上記を基に変更
			
			
			// The height is set at once, not tweened, so the enemy jumps straight to Y 2.4 while
			// the scale eases over 0.3 seconds.
			enemy.gameObject.transform.position = new Vector3(enemy.gameObject.transform.position.x, 2.4f, enemy.gameObject.transform.position.z);
			// --------  演出の記述ここまで  --------

			inviteSkillTime = 0;
		}

		private void _skillStopMotion(Enemy enemy)
		{
			Hashtable easingData = new Hashtable();
			easingData.Add("x", before_scale.x);				// X方向 ( 移動前に記録した値を使い前の値へ戻す )
			easingData.Add("y", before_scale.y);				// Y方向 ( 移動前に記録した値を使い前の値へ戻す )
			easingData.Add("z", before_scale.z);				// Z方向 ( 移動前に記録した値を使い前の値へ戻す )
			easingData.Add("EaseType", iTween.EaseType.linear);	// イーズ
			easingData.Add("time", 0.3f);						// 0.3 秒のタイム
			iTween.ScaleTo(enemy.gameObject, easingData);					// 上記を基に変更
			
			// Only the height goes back to the recorded value; the scale eases back over 0.3
			// seconds like the start tween.
			enemy.gameObject.transform.position = new Vector3(enemy.gameObject.transform.position.x, before_pos.y, enemy.gameObject.transform.position.z);
		}
		
		protected override void stopMotion(Enemy enemy)
		{
			_skillStopMotion(enemy);	// インスタンスに戻す処理を行います
		}
	}
}
