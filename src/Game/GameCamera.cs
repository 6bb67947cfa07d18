/*
 * Drives the main camera in battle: a fixed overhead default view, short moves toward enemies on
 * minor and major skills, a framed shot between two fighters, an orbit around the ring for
 * results, and shakes. Switch methods set GlobalState.viewCameraPosition away from Default and
 * start a CameraSwitchingTime countdown. FixedUpdate follows LookAtTarget until that countdown
 * runs out, then Reset restores the default view. iTween sends its string-named callbacks
 * (LookAtBetween, the Complete methods, VSCameraAnimationPart2) to the main camera's GameObject,
 * so this component must be on that object for them to fire. Every fixed step also passes tagged
 * objects to Camera2D.LookAtCamera.
 */
using System;
using UnityEngine;
using Game.Battle;
using Game.Battle.Shared;
using Game.Battle.Wrestlers;

namespace Game
{
	public class GameCamera : MonoBehaviour
	{
		/// <summary>
		/// Seconds left before a non-default view returns to default; it is reduced every fixed
		/// step, even at the default view, where it simply goes negative until a switch method sets
		/// it again.
		/// </summary>
		private float CameraSwitchingTime;
		private Transform LookAtTarget;
		private Enemy MajarSkillEnemy;
		private float RotationRadian;
		public bool IsRotation;
		public AudioClip BGMstandard;
		public AudioClip BGMbattle;
		public GameObject gameConfig;
        private Transform theRingBox;

        private void Awake(){
			// Builds the Config object from the Resources prefab and names it exactly "Config",
			// without Unity's "(Clone)" suffix.
			GameObject config = (GameObject)MonoBehaviour.Instantiate (Resources.Load("Config"),
			                                                           transform.position,
			                                                           Quaternion.identity);
			config.name = "Config";
		}

		public void FixedUpdate ()
		{
			CameraSwitchingTime -= Time.fixedDeltaTime;
			LookAtCameraForAllObjects ();

			// The orbit runs before the default-view check, so it keeps going while the view is
			// Default; a non-default view whose countdown has expired goes through Reset, which
			// also stops the orbit.
			if (IsRotation) {
				RotateAroundRing();
			}
			if (IsDefaultPosition()) {
				return;
			} else if (CameraSwitchingTime <= 0) {
				Reset ();
			} else {
				Camera.main.transform.LookAt (LookAtTarget);
			}
		}

		public bool IsDefaultPosition(){
			return GlobalState.Instance.viewCameraPosition == GlobalState.CameraPosition.Default;
		}

		/// <summary>
		/// Restores the overhead view at (0, 13.59, -3.6), tilted 71° down, with a 64° field of
		/// view. It clears tracking and rotation and marks the view Default so FixedUpdate stops
		/// acting. It then passes the children of the special-animation player and enemy objects to
		/// Camera2D.LookAtCamera, if that object exists.
		/// </summary>
		public void Reset(){
			Camera.main.transform.position = new Vector3 (0, 13.59f, -3.6f);
			Camera.main.transform.rotation = Quaternion.identity;
			Camera.main.transform.Rotate (new Vector3 (71, 0, 0));
			Camera.main.fieldOfView = 64f;
			CameraSwitchingTime = 0;
			GlobalState.Instance.viewCameraPosition = GlobalState.CameraPosition.Default;
			LookAtTarget = null;
			IsRotation = false;

			GameObject AnimationSpecial = GameObject.Find ("BattleObject/AnimationSpecial");
			if (AnimationSpecial) {
				foreach (Transform child in AnimationSpecial.transform.FindChild("PlayerObject")) {
					Camera2D.LookAtCamera (child);
				}
				foreach (Transform child in AnimationSpecial.transform.FindChild("EnemyObject")) {
					Camera2D.LookAtCamera (child);
				}
			}
		}

		/// <summary>
		/// Two chained moves: out to (3.66, 7, -8.56) over 2 s, then oncomplete starts part two,
		/// which returns to the default position and 71° tilt over another 2 s.
		/// </summary>
		private void VSCameraAnimation(){
			iTween.MoveTo (Camera.main.gameObject, iTween.Hash(
				"x", 3.66f, 
				"y", 7f,
				"z", -8.56f,
				"time", 2f, 
				"easetype", "easeInOutSine", 
				"oncomplete", "VSCameraAnimationPart2"
			));
		}

		private void VSCameraAnimationPart2() {
			iTween.MoveTo (Camera.main.gameObject, iTween.Hash(
				"x", 0f,
				"y", 13.59f,
				"z", -3.6f,
				"time", 2f, 
				"easetype", "easeInOutSine"));
			iTween.RotateTo (Camera.main.gameObject, iTween.Hash (
				"x", 71,
				"y", 0,
				"z", 0,
				"time", 2f,
				"easetype", "easeInOutSine"));
		}

		/// <summary>
		/// Moves over 0.75 s to a point beside the wrestler and enemy, aiming at their midpoint on
		/// each update. OnTheRing makes FixedUpdate run the Config countdown, and
		/// CompleteMajarCamera chooses what follows.
		/// </summary>
		public void SwitchMajarSkillPosition(Enemy enemy, Wrestler wrestler){
			MajarSkillEnemy = enemy;
			CameraSwitchingTime = Config.Instance.Camera.SwitchingTimeAtMajarSkill;
			// 選手と敵の中心に移動する.カメラはもっと敵に近い位置に移動する
			Vector3 cameraPoint;
			Vector3 middlePoint = CalculateMiddlePoint (wrestler.transform.position, enemy.transform.position, out cameraPoint);
			iTween.MoveTo(Camera.main.gameObject, iTween.Hash(
				"name", "ZoomInMajarSkill", 
				"position", cameraPoint,
				"time",0.75f,
				"onupdate","LookAtBetween",
				"onupdateparams", middlePoint,
				"oncomplete", "CompleteMajarCamera",
				"easetype", "easeOutExpo"
			)); 
			GlobalState.Instance.viewCameraPosition = GlobalState.CameraPosition.OnTheRing;
		}

		/// <summary>
		/// Frames the object tagged PlayerTag, which must carry a Player, against the wrestler. The
		/// tween and the countdown both last 1.5 s, so Reset comes about when the move ends, and
		/// the wrestler is handed to CompleteLastAttackCamera.
		/// </summary>
		public void SwitchLastAttackPosition(Wrestler wrestler){
			
			Player player = GameObject.FindGameObjectWithTag("PlayerTag").GetComponent<Player>();
			float switchingTime = 1.5f;
			//カメラの切り替え時間を1.5秒に設定
			CameraSwitchingTime = switchingTime;
			Vector3 cameraPoint;
			Vector3 middlePoint = CalculateMiddlePoint (player.transform.position, wrestler.transform.position, out cameraPoint);
			iTween.MoveTo (Camera.main.gameObject, iTween.Hash(
				"position", cameraPoint,
				"time", switchingTime,
				"onupdate","LookAtBetween",
				"onupdateparams", middlePoint,
				"oncomplete","CompleteLastAttackCamera",
				"oncompleteparams", wrestler,
				"easetype", "easeOutExpo"
			));
			GlobalState.Instance.viewCameraPosition = GlobalState.CameraPosition.OnTheRing;
		}

		/// <summary>
		/// Returns the XZ midpoint of the two positions at height 1.4 and puts the camera one full
		/// separation distance away, perpendicular to the line between them. E.g. start (2,0,0),
		/// end (0,0,0): middle (1,1.4,0), angle 0, perpendicular -π/2, distance 2, camera (1,1.4,2).
		/// </summary>
		private Vector3 CalculateMiddlePoint(Vector3 positionStart, Vector3 positionEnd,out Vector3 cameraPoint){
			float betweenX = (positionStart.x - positionEnd.x) / 2;
			float betweenZ = (positionStart.z - positionEnd.z) / 2;
			Vector3 middlePoint = positionEnd + new Vector3 (betweenX, 0, betweenZ);
			middlePoint.y = 1.4f;

			float deltaZ = positionStart.z - positionEnd.z;
			float deltaX = positionStart.x - positionEnd.x;
			float angle = Mathf.Atan2(deltaZ, deltaX);
			float perpendicular = angle - (Mathf.PI / 2);

			float distance = Vector3.Distance (positionStart, positionEnd);

			float translateZ = Mathf.Cos (perpendicular) * distance;
			float translateX = Mathf.Sin (perpendicular) * distance;
			cameraPoint = middlePoint - new Vector3 (translateZ, 0, translateX);

			return middlePoint;
		}

		public void ResultRotation(){
			// Starting at -π/2 puts the first orbit step just past (-5, 6, 0), on the ring's -x
			// side.
			IsRotation = true;
			RotationRadian = -Mathf.PI/2;
		}


		private void RotateAroundRing(){
			float radius = 5f;

			// π/1800 per fixed step is 0.1°; at a 0.02 s step that is 5° per second, one full lap
			// in 72 s.
			RotationRadian += (float)Math.PI / 1800;

			// NOTE: 中心点が(0,0,0)なので、Sinの一つ目は円の始点と見なす。
			Camera.main.transform.position 
				= new Vector3(
					Mathf.Sin(RotationRadian) * radius, 
			                  6f, 
			              Mathf.Cos(RotationRadian) * radius);
			Camera.main.fieldOfView = 64f;

			Camera.main.transform.LookAt(SingletonMonoBehaviour<BattleObject>.Instance.theRingBox);
		}

		public void LookAtBetween(Vector3 middlePoint){
			float DefaultRange = 120f;
			// Moves the field of view 10% of the way toward 120 on each call: 64 becomes 120 - 56
			// × 0.9 = 69.6, the next call 75.24.
			Camera.main.fieldOfView = DefaultRange - (DefaultRange - Camera.main.fieldOfView) * 0.9f;
			Camera.main.transform.LookAt(middlePoint);
		}

		public void CompleteMajarCamera(){
			
			// Checked in order: if the battle is over, resume and play the ending for this enemy;
			// if the enemy object is gone, only resume; otherwise follow it via LookAtTarget and
			// launch it, leaving FixedUpdate to reset when the countdown ends.
			if (!State.Instance.IsInBattle) {
				State.Instance.Resume();
				State.Instance.EnabledTimer = true;
				State.Instance.PlayBattleEndingAnimation(MajarSkillEnemy);
			} else if (!MajarSkillEnemy) {
				State.Instance.Resume();
				State.Instance.EnabledTimer = true;
			} else {
				LookAtTarget = MajarSkillEnemy.transform;
            	MajarSkillEnemy.ShootUpEnemy();
			}
		}

		public void CompleteLastAttackCamera(Wrestler wrestler){
			State.Instance.PlayBattleEndingAnimation(wrestler);
		}

		/*
		 * 通常攻撃の場合
		 */

		public void SwitchMinorSkillPosition(Enemy enemy){
			// Chooses one of six fixed spots by the enemy's place in the ring: z > 0 is North, x >
			// 1 East, x < -1 West, and x from -1 to 1 Central; an enemy at (0.5, 0, -2) gives
			// SouthCentral.
			CameraSwitchingTime = Config.Instance.Camera.SwitchingTimeAtMinorSkill;
			if (enemy.transform.position.z > 0) {
				if (enemy.transform.position.x > 1f) {
					GlobalState.Instance.viewCameraPosition = GlobalState.CameraPosition.NorthEast;
					Camera.main.transform.position = new Vector3 (5.46f, 0.94f, 3.43f);
				}else if (enemy.transform.position.x < -1f) {
					GlobalState.Instance.viewCameraPosition = GlobalState.CameraPosition.NorthWest;
					Camera.main.transform.position = new Vector3 (0, 1.22f, 4.8f);
				}else {
					GlobalState.Instance.viewCameraPosition = GlobalState.CameraPosition.NorthCentral;
					Camera.main.transform.position = new Vector3 (-5.46f, 0.94f, 3.43f);
				}
			}else {
				if (enemy.transform.position.x > 1f) {
					GlobalState.Instance.viewCameraPosition = GlobalState.CameraPosition.SouthEast;
					Camera.main.transform.position = new Vector3 (5.46f, 0.94f, -3.43f);
				}else if (enemy.transform.position.x < -1f) {
					GlobalState.Instance.viewCameraPosition = GlobalState.CameraPosition.SouthWest;
					Camera.main.transform.position = new Vector3 (0, 1.22f, -4.8f);
				}else {
					GlobalState.Instance.viewCameraPosition = GlobalState.CameraPosition.SouthCentral;
					Camera.main.transform.position = new Vector3 (-5.46f, 0.94f, -3.43f);
				}
			}
			LookAtEnemy (enemy);
		}


		private void LookAtEnemy(Enemy enemy)
		{
			// The 100° view plus LookAtTarget lets FixedUpdate keep aiming at the enemy until the
			// countdown ends.
			Camera.main.fieldOfView = 100;
			Camera.main.transform.LookAt (enemy.transform);
			LookAtTarget = enemy.transform;
		}

		public void cameraShake(){	
			// Shakes the camera by up to one unit on x and y for 0.3 s.
			iTween.ShakePosition (Camera.main.gameObject, iTween.Hash (
				"x", 1, 
				"y", 1,
				"time", 0.3f));
		}

		
		private void LookAtCameraForAllObjects ()
		{
			// Each object with any of these tags is handled on every fixed step, whether or not
			// the camera moved.
			String[] tags = new String[]{"PlayerTag", "Enemy", "Item", "GameParticle", "Obstacle"};
			foreach (var tag in tags) {
				foreach (GameObject obj in GameObject.FindGameObjectsWithTag(tag)) {
					Camera2D.LookAtCamera (obj.transform);
				}
			}
			
			foreach (GameObject obj in GameObject.FindGameObjectsWithTag("Obstacle")) {
				if (obj.name == "EnemyHamsterObstacle(Clone)" || obj.name == "EnemyBearObstacle(Clone)") {
					Camera2D.LookAtCamera (obj.transform);
				}
			}
		}
	}
}
