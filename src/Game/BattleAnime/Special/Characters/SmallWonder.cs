/*
 * Plays the enemy's part of a special battle animation for one character. Start builds the enemy
 * object through the base class, then attaches this character's face component to it, so the six
 * face calls forward to that component along with the enemy object. While the follow flag is on,
 * Update turns the enemy and any player toward the camera and aims the camera at the enemy each
 * frame.
 */
using UnityEngine;

namespace Game.BattleAnime.Special.Characters
{
    public class SmallWonder : Base
    {
	    private Face.Characters.SmallWonder faceclass;

        public override void Start()
        {
            base.Start();
            _initEnemyObj("Hamster");
            // Must come after _initEnemyObj, because _setting adds the face component onto
            // EnemyObj.
            _setting();
        }

        public override void Update()
        {
            if (enemy_follow_flag)
            {
                _follow();
            }
        }

        private void _follow()
        {
            _settingScale();
            EnemyObj.transform.LookAt(CameraObj.transform);
            if (PlayerObj != null)
            {
                PlayerObj.transform.LookAt(CameraObj.transform);
            }
            CameraObj.transform.LookAt(EnemyObj.transform);
        }

        public override void followflag(bool flag)
        {
            enemy_follow_flag = flag;
        }

		public override void normal()
		{
			faceclass.normal(EnemyObj);
		}
		public override void charge()
		{
			faceclass.charge(EnemyObj);
		}
		public override void attack()
		{
			faceclass.attack(EnemyObj);
		}
		public override void win()
		{
			faceclass.win(EnemyObj);
		}
		public override void lose()
		{
			faceclass.lose(EnemyObj);
		}
		public override void damage()
		{
			faceclass.damage(EnemyObj);
		}

        public override void setPlayerObj(GameObject playerObj)
        {
            PlayerObj = playerObj;
        }
        
        private void _setting()
        {
            if (faceclass == null)
            {
	            faceclass = EnemyObj.AddComponent<Face.Characters.SmallWonder>();
            }
        }
    }
}
