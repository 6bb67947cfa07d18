/*
 * Named constants shared by the battle animation scripts. They cover the three Animator integer
 * parameter names, the scene object names found by name, the numeric motion codes written into
 * those parameters, and the child names of particle objects. Codes from different groups reuse the
 * same numbers, for example 1 for both SPECIAL_TAIATARI_MOTION and CHARACTER_FACE_NORMAL_MOTION.
 * They stay apart only because each group is written to a different parameter.
 */
using UnityEngine;

namespace Game.BattleAnime
{
	public class Const : MonoBehaviour
	{	
		/// <summary>
		/// Animator integer parameter names: motion codes go to MotionFlag, special move codes to
		/// SpecialFlag, and face codes to FaceFlag.
		/// </summary>
		public const string MOTION_FLAG = "MotionFlag";
		public const string SPECIAL_MOTION_FLAG = "SpecialFlag";
		public const string FACE_FLAG = "FaceFlag";
		
		/// <summary>
		/// Enemy Main's Start uses BATTLE_ANIME_MANAGER_NAME with GameObject.Find, so the scene
		/// object must carry exactly that name.
		/// </summary>
		public const string ENEMY_TAG = "Enemy"; 
		public const string PLAYER_ANIMATION_OBJ_NAME = "PlayerWrestlerSprite";
		public const string ENEMY_ANIMATION_OBJ_NAME = "EnemyWrestlerSprite";
		public const string BATTLE_ANIME_MANAGER_NAME = "BattleAnimeManager";
		public const string BATTLE_GAME_OBJECT_NAME = "Battle";
		/// <summary>
		/// Used both as the Resources.Load path and as the name given to each spawned instance.
		/// </summary>
		public const string PREFAB_PARTICLE_NAME = "Particle";
		public const string START_MOTION_FLAG_NAME = "StartMotionFlag";
		
		public const int PLAYER_MOTION = 0;
		public const int ENEMY_MOTION = 1;
		/// <summary>
		/// The value 100 is used as a reset or idle value for every motion flag.
		/// </summary>
		public const int ENEMY_INIT_MOTION = 100;
		public const int PLAYER_INIT_MOTION = 100;
		/// <summary>
		/// Motion codes written to MotionFlag; enemy damage is 6, and charge and charge stop are 20
		/// and 21.
		/// </summary>
		public const int ENEMY_DAMAGE_MOTION = 6;
		public const int START_MOTION = 0;
		public const int INIT_MOTION = 100;
		public const int PLAYER_DAMAGE_MOTION = 5;
		public const int ENEMY_CHARGE_MOTION = 20;
		public const int ENEMY_CHARGE_STOP_MOTION = 21;
		public const int PLAYER_SPEED_UP_MOTION = 2;
		
		/// <summary>
		/// Item pickup motion codes, kept in their own 10 to 13 range.
		/// </summary>
		public const int PLAYER_ITEM_LIFEUP_MOTION = 10;
		public const int PLAYER_ITEM_SPEEDUP_MOTION = 11;
		public const int PLAYER_ITEM_GIANT_MOTION = 12;
        public const int PLAYER_ITEM_COIN_MOTION = 13;

		//Particle
		public const int JUMP_MOTION = 25;
		public const int GET_DOWN_MOTION = 26;
		
		// Particle ObjectName
		public const string PARTICLE_OBJECT_NAME = "PSObject";
		
		// Player Speed
		public const string PLAYER_SPEED_MOTION_NAME = "SpeedMotionFlag";
		/// <summary>
		/// Four speed tiers numbered 0 to 3.
		/// </summary>
		public const int PLAYER_SPEED_SLOW_MOTION = 0;
		public const int PLAYER_SPEED_NORMAL_MOTION = 1;
		public const int PLAYER_SPEED_FAST_MOTION = 2;
		public const int PLAYER_SPEED_FEVER_MOTION = 3;
		public const string PLAYER_SPEED_TECH_SLOW_NAME = "slow";
		public const string PLAYER_SPEED_TECH_FAST_NAME = "fast";
		public const string PLAYER_SPEED_TECH_FEVER_NAME = "fever";
		public const string PLAYER_SPEED_TECH_FLASH_NAME = "flash";
		public const string PLAYER_SPEED_TECH_FLASH_FEVER_NAME = "flash_fever";
		public const string PLAYER_SPEED_NORMAL_PARTICLE_NAME = "PlayerSpeedNormalPS";
		public const string PLAYER_SPEED_FAST_PARTICLE_NAME = "PlayerSpeedFastPS";
		public const string PLAYER_SPEED_FEVER_PARTICLE_NAME = "PlayerSpeedFeverPS";
		public const string ENEMY_SPECIAL_DAMAGE_PARTICLE_NAME = "EnemySpecialDamagePS";
		public const string PLAYER_SPECIAL_DAMAGE_PARTICLE_NAME = "PlayerSpecialDamagePS";
		public const string PLAYER_ITEM_LIFEUP_PARTICLE_NAME = "ItemLifeUpPS";
		public const string PLAYER_ITEM_SPEEDUP_PARTICLE_NAME = "ItemSpeedUpPS";
		public const string ENEMY_CHARGE_PARTICLE_NAME = "EnemyChargePS";
		public const string ENEMY_DAMAGE_PARTICLE_NAME = "EnemyDamagePS";
		public const string PLAYER_DAMAGE_PARTICLE_NAME = "PlayerDamagePS";
		
		/// <summary>
		/// Written to SpecialFlag by Enemy Main's speicalPlay; it is the only special code that
		/// method handles.
		/// </summary>
		public const int SPECIAL_TAIATARI_MOTION = 1;
		
		//PlayerMulti
		public const int SPECIAL_ENEMY_TAIATARI_MOTION = 50;
		
		/// <summary>
		/// Face codes 1 to 6 match the cases of Enemy Main's motionPlay and the values that
		/// Face.Base writes to FaceFlag.
		/// </summary>
		public const int CHARACTER_FACE_NORMAL_MOTION = 1;
		public const int CHARACTER_FACE_DAMAGE_MOTION = 2;		
		public const int CHARACTER_FACE_WIN_MOTION = 3;
		public const int CHARACTER_FACE_LOSE_MOTION = 4;
		public const int CHARACTER_FACE_CHARGE_MOTION = 5;
		public const int CHARACTER_FACE_ATTACK_MOTION = 6;
		
		// Particle ファイル名
		public const string JUMP_MOTION_PARTICLE_NAME = "JumpPS";
		public const string GET_DOWN_MOTION_PARTICLE_NAME = "GetDownPS";
		public const string CHAIR_BROKEN_MOTION_PARTICLE_NAME = "ChairPS";
	}
}
