/*
 * Runs the WildThunder enemy's skill, which surrounds the enemy with six weight objects. Each
 * weight is created from a Resources prefab, made kinematic and parented under the scene object
 * named Battle. The set is then handed to a Weight component on the enemy, which is reused if one
 * is already present. That component drives the weights from then on. This character adds no hit
 * effect and has nothing to undo when the skill ends.
 */
using System;
using UnityEngine;

using Game.Battle.Wrestlers.Skills.Action;

namespace Game.Battle.Wrestlers.Characters
{
	public class WildThunder : Character
	{
		/// <summary>
		/// A new array is made on each invocation. The previous array's objects are not destroyed
		/// here.
		/// </summary>
		private GameObject[] obstacle;			// 生成した重りを一時保存
		private Weight weight_class;

		public WildThunder(Config.CharacterConfig config) : base(config) { }

		public override void InvokeSkill(Enemy enemy)
		{
			if (!IsSkillInvoked)
			{
				base.InvokeSkill(enemy);
				var max = 6;
				obstacle = new GameObject[max] ;
				// A scene object named Battle must exist, or the .gameObject access throws.
				var battle = GameObject.Find("Battle").gameObject;
				Vector3 pos = enemy.gameObject.transform.position;

				// The six X/Z offsets from the enemy are (+0.5,+0.5), (+1,0), (+0.5,-0.5),
				// (-0.5,-0.5), (-1,0) and (-0.5,+0.5), which form a ring around it. Every weight
				// is 0.5 above the enemy's position.
				for(int i = 0; i < max; i++){
					obstacle[i] = CreateObstacle(battle);

					switch(i){
						case 0:
							obstacle[i].transform.position = new Vector3(pos.x + 0.5f, pos.y + 0.5f, pos.z + 0.5f); break;
						case 1:
							obstacle[i].transform.position = new Vector3(pos.x + 1.0f, pos.y + 0.5f, pos.z); break;
						case 2:
							obstacle[i].transform.position = new Vector3(pos.x + 0.5f, pos.y + 0.5f, pos.z - 0.5f);
							break;
						case 3:
							obstacle[i].transform.position = new Vector3(pos.x - 0.5f, pos.y + 0.5f, pos.z - 0.5f);
							break;
						case 4:
							obstacle[i].transform.position = new Vector3(pos.x - 1.0f, pos.y + 0.5f, pos.z); break;
						case 5:
							obstacle[i].transform.position = new Vector3(pos.x - 0.5f, pos.y + 0.5f, pos.z + 0.5f);
							break;
					}
				}

				// Reuses an existing Weight component so that repeated skills do not stack
				// components on the enemy.
				if(enemy.gameObject.GetComponent<Weight>() == null){
					weight_class = enemy.gameObject.AddComponent<Weight>();
				}else{
					weight_class = enemy.gameObject.GetComponent<Weight>();
				}

				weight_class.settingEnemy(enemy);		// 必要なデータを受け渡す
				weight_class.play(obstacle);			// 重りの動作を開始
			}
		}
		
		/// 重いから並行宇宙に干渉できない設定で作る
		/// battle = オブジェクト格納直下のオブジェクト
		/// result : 相手の重りオブジェクト
		private GameObject CreateObstacle(GameObject battle){
			// The prefab at Objects/Weight must exist and have a Rigidbody; otherwise the as-cast
			// or the rigidbody access fails.
			GameObject obstacle = UnityEngine.Object.Instantiate(Resources.Load("Objects/Weight")) as GameObject;
			obstacle.name = "Weight";
			obstacle.AddComponent<Battle.TheRing.Weight>();
			obstacle.AddComponent<BattleAnime.Obstacle.Weight>();			
			obstacle.transform.SetParent(battle.transform);
			
			// Kinematic, so physics collisions do not move the weight; only scripts place it.
			obstacle.rigidbody.isKinematic = true;

			return obstacle;
		}

		protected override void HitSkill(Enemy enemy, Player player){}
		protected override void stopMotion(Enemy enemy) {}
	}
}
