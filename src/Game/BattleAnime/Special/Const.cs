/*
 * Holds the fixed tables for the special battle animation: Animator parameter names, the motion
 * flags, the enemy number passed to the Animator for each character, and per-motion step tables.
 * createHash must run for a motion flag before getMotion or getCameraMotion are asked about it. In
 * those tables, each step number maps to whose camera move runs (PLAYER or ENEMY) and to which
 * camera animation number to use.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Game.BattleAnime.Special
{
    public class Const
    {
        public const string SPECIAL_MOTION = "SpecialMotion";
        public const string ENEMY_ID = "EnemyID";

        /// <summary>
        /// Sent as the Animator's SpecialMotion value by Main.Play and used as keys into the step
        /// tables.
        /// </summary>
        public const int DROPKICK_MOTION = 1;
        public const int BACKDROP_MOTION = 2;
        public const int BODY_PRESS_MOTION = 50;

        public const string ENEMY = "Enemy";
        public const string PLAYER = "Player";

        /// <summary>
        /// Maps each character to its enemy number, 1 to 11, filled in the constructor;
        /// getEnemyId's Dictionary indexer throws KeyNotFoundException for any character not
        /// listed.
        /// </summary>
        private Dictionary<Config.Character, int> characterDict = new Dictionary<Config.Character, int>();

        private Hashtable motion_hash;
        private Hashtable camera_hash;

        private Dictionary<int, Hashtable> motionDict = new Dictionary<int, Hashtable>();
        private Dictionary<int, Hashtable> cameraDict = new Dictionary<int, Hashtable>();
        
        public Const()
        {
            characterDict.Add(Config.Character.Muttan, 1 );
            characterDict.Add(Config.Character.WildThunder, 2 );
            characterDict.Add(Config.Character.BallinFuzz, 3 );
            characterDict.Add(Config.Character.SmallWonder, 4 );
            characterDict.Add(Config.Character.Kuma, 5 );
            characterDict.Add(Config.Character.CrazyFoot, 6 );            
            characterDict.Add(Config.Character.BlackMask, 7 );
            characterDict.Add(Config.Character.SilverTurtle, 8 );
            characterDict.Add(Config.Character.Owl1, 9 );
            characterDict.Add(Config.Character.Owl2, 10 );            
            characterDict.Add(Config.Character.BuBu, 11 );
        }

        public int getEnemyId( Config.Character character )
        {
            return characterDict[character];
        }

        /// <summary>
        /// Example: BACKDROP_MOTION maps step 2 to ENEMY with camera animation 2. An unknown flag
        /// still stores empty tables, and calling again with the same flag throws ArgumentException
        /// from Dictionary.Add.
        /// </summary>
        public void createHash(int flag)
        {
        	// Fresh tables are made on each call, so earlier entries already stored in motionDict
        	// and cameraDict are not touched.
        	motion_hash = new Hashtable();
        	camera_hash = new Hashtable();
        	
        	switch( flag )
        	{
        		case Const.DROPKICK_MOTION:
		        	motion_hash.Add(1, PLAYER );
		        	motion_hash.Add(2, PLAYER );
		        	motion_hash.Add(3, PLAYER );
		        	motion_hash.Add(4, ENEMY );
		        	motion_hash.Add(5, PLAYER );
		            
		            camera_hash.Add(1, 1 );
		            camera_hash.Add(2, 2 );
		            camera_hash.Add(3, 3 );
		            camera_hash.Add(4, 4 );
		            camera_hash.Add(5, 5 );
		        	break;
        		case Const.BACKDROP_MOTION:
		        	motion_hash.Add(1, PLAYER );
		        	motion_hash.Add(2, ENEMY );
		        	motion_hash.Add(3, ENEMY );
		        	motion_hash.Add(4, PLAYER );
		        	motion_hash.Add(5, PLAYER );
		        	motion_hash.Add(6, PLAYER );
		        	motion_hash.Add(7, PLAYER );
		        	motion_hash.Add(8, PLAYER );
		        	motion_hash.Add(9, PLAYER );
		        	
		            camera_hash.Add(1, 1 );
		            camera_hash.Add(2, 2 );
		            camera_hash.Add(3, 3 );
		            camera_hash.Add(4, 4 );
		            camera_hash.Add(5, 5 );
		            camera_hash.Add(6, 6 );
		            camera_hash.Add(7, 7 );
		            camera_hash.Add(8, 8 );
		            camera_hash.Add(9, 9 );
		        	break;
        		case Const.BODY_PRESS_MOTION:
		        	motion_hash.Add(1, ENEMY );
		        	motion_hash.Add(2, ENEMY );
		        	motion_hash.Add(3, ENEMY );
		        	motion_hash.Add(4, PLAYER );
	              
		            camera_hash.Add(1, 1 );
		            camera_hash.Add(2, 2 );
		            camera_hash.Add(3, 3 );
		            camera_hash.Add(4, 4 );
		        	break;
		    }
		    
	        motionDict.Add(flag, motion_hash);
	        cameraDict.Add(flag, camera_hash);
        }

        public string getMotion( int motion_type, int number )
        {
        	// An unbuilt motion_type throws KeyNotFoundException; a step past the table's end
        	// makes the Hashtable indexer return null, so the result is null.
        	Hashtable hash = motionDict[motion_type];
        	return (string)hash[number];
        }

        public int getCameraMotion( int motion_type, int number )
        {
        	// Unlike getMotion, a missing step here throws, since unboxing null to int raises
        	// NullReferenceException.
        	Hashtable hash = cameraDict[motion_type];
        	return (int)hash[number];
        }
    }
}
