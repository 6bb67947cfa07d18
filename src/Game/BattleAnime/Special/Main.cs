/*
 * Runs one special battle animation and is the point its Animator drives. Awake finds the camera
 * and battle controller and adds the player and sub-player character components. win or lose then
 * adds the opponent's component by reflection, and Play wires the three characters together,
 * builds the step tables and sets the Animator parameters. From there the private motion methods
 * switch which character follows the camera, change faces and advance camera steps one by one,
 * until _resultPage plays a gong and shows the result canvas.
 */
using UnityEngine;
using System;

namespace Game.BattleAnime.Special
{
    public class Main : Base
    {
        private const string CLASS_NAME = "Game.BattleAnime.Special.Characters.";

        private const bool DEBUG_MODE = false;

        private GameObject CameraObj;

        private Animator AnimeObj;

        private Vector3 CameraFirstPosition;

        /// <summary>
        /// Next camera step to run; starts at 1 to match the first key of the step tables.
        /// </summary>
        private int CameraMotionFlag = 1;

        private int EnemyId;

        private Const ConstObj;

        private Characters.Base specialCharacterClass;

        private Characters.Base SpecialMuttanClass;

        private Characters.Base SubPlayerClass;

        private int MotionFlag;

        private Battle.Main controller;
        
        private MultiPlayer.Status multi_status;
        
        void Awake()
        {
            _init();
        }

	    void Start()
	    {
			// Both components were added in Awake, so their first face can be drawn here before
			// any win or lose call.
			SpecialMuttanClass.normal();
			SubPlayerClass.normal();
	    }

	    void Update()
	    {
	    }

        private void _init()
        {
            CameraObj = GameObject.Find("Main Camera");
            // Passed to every camera move as the starting reference.
            CameraFirstPosition = CameraObj.transform.position;
            AnimeObj = gameObject.GetComponent<Animator>();
	        SpecialMuttanClass = gameObject.AddComponent<Characters.Player>();
	        SubPlayerClass = gameObject.AddComponent<Characters.SubPlayer>();
            ConstObj = new Const();
            GameSoundManager = gameObject.AddComponent<Game.Sound.Manager>();
            CameraObj.GetComponent<GameCamera>().Reset();
	        // Both branches assign to a Battle.Main field, so later code only needs
	        // ShowResultCanvas whatever the play mode.
	        if (GlobalState.Instance.PlayMode == GlobalState.MULTI_PLAY)
	        {
		        controller = GameObject.Find("BattleController").gameObject.GetComponent<Battle.MainMulti>();
	        }
	        else
	        {
		        controller = GameObject.Find("BattleController").gameObject.GetComponent<Battle.MainSingle>();
	        }
        }

	    public void win(int MotionFlag)
	    {
		    // In multi play the opponent shown is the losing player's character, taken from the
		    // "lose" entry; lose(int) mirrors this with "win".
		    var joinMapStatus = Battle.State.Instance.MultiJoinPlayerStatus;
            multi_status = joinMapStatus["lose"];
	        Config.Character characterId = (Config.Character) multi_status.characterId;
		    _getcharacterId(characterId);
            Play(MotionFlag);            
	    }
        public void win(Config.Character characterId, int MotionFlag)
		{
		    _getcharacterId(characterId);
            Play(MotionFlag);
	    }
        public void lose(Config.Character characterId, int MotionFlag)
		{
		    _getcharacterId(characterId);
            Play(MotionFlag);
	    }
        public void lose(int MotionFlag)
		{
		    var joinMapStatus = Battle.State.Instance.MultiJoinPlayerStatus;
            multi_status = joinMapStatus["win"];
	        Config.Character characterId = (Config.Character) multi_status.characterId;
		    _getcharacterId(characterId);
            Play(MotionFlag);
	    }

        /// <summary>
        /// Builds the component type from the enum name, for example WildThunder gives
        /// Game.BattleAnime.Special.Characters.WildThunder. Any exception is logged and dropped,
        /// leaving specialCharacterClass as it was.
        /// </summary>
        private void _getcharacterId( Config.Character characterId )
        {           
            try
            {
                CharacterId = characterId;
                EnemyId = ConstObj.getEnemyId(characterId);
                gameObject.AddComponent(Type.GetType(CLASS_NAME + CharacterId.ToString()));
                specialCharacterClass = gameObject.GetComponent(Type.GetType(CLASS_NAME + CharacterId.ToString())) as Characters.Base;
            }
            catch (Exception e)
            {
                Debug.Log(e.Message);
            }
        }

        /// <summary>
        /// Needs _getcharacterId to have set specialCharacterClass. Only one side follows the
        /// camera at the start: the player for dropkick and backdrop, the opponent for body press.
        /// </summary>
        private void Play( int MotionFlag )
        {
            this.MotionFlag = MotionFlag;
            SpecialMuttanClass.setEnemyObj(specialCharacterClass.getEnemyObj());
            SpecialMuttanClass.setSubPlayerObj(SubPlayerClass.getSubPlayerObj());
	        specialCharacterClass.setPlayerObj(SpecialMuttanClass.getPlayerObj());
	        switch (this.MotionFlag)
	        {
		        case Const.DROPKICK_MOTION:
		            SpecialMuttanClass.followflag(true);
					break;
		        case Const.BODY_PRESS_MOTION:
		            specialCharacterClass.followflag(true);
					break;
		        case Const.BACKDROP_MOTION:
					SpecialMuttanClass.followflag(true);
					break;
	        }
        	// The tables are built before the Animator parameters are set, so camera steps can
        	// look them up; calling Play twice with the same flag throws in createHash.
        	ConstObj.createHash(MotionFlag);
	        AnimeObj.SetInteger(Const.ENEMY_ID, EnemyId);
            AnimeObj.SetInteger(Const.SPECIAL_MOTION, MotionFlag);
        }

        /// <summary>
        /// Hands camera following to the opponent; clearing the other flag first keeps two Update
        /// loops from aiming the camera at once.
        /// </summary>
        private void _enemyOnFlag()
        {
            SpecialMuttanClass.followflag(false);
            specialCharacterClass.followflag(true);
        }
        /// <summary>
        /// Mirror of _enemyOnFlag, giving camera following back to the player.
        /// </summary>
        private void _playerOnFlag()
        {
            specialCharacterClass.followflag(false);
            SpecialMuttanClass.followflag(true);
        }
        
	    /// <summary>
	    /// Each of these six methods maps to one face on the opponent through _enemyFaceChange.
	    /// </summary>
	    private void _changeMotion()
	    {
	        _enemyFaceChange(MOTION_CHARGE);
	    }

        private void _normalMotion()
        {
            _enemyFaceChange(MOTION_NORMAL);
        }

        private void _attackMotion()
        {
            _enemyFaceChange(MOTION_ATTACK);
        }

        private void _winMotion()
        {
            _enemyFaceChange(MOTION_WIN);
        }

        private void _loseMotion()
        {
            _enemyFaceChange(MOTION_LOSE);
        }

        private void _damageMotion()
        {
            _enemyFaceChange(MOTION_DAMAGE);
        }

	    /// <summary>
	    /// The same six faces for the player, through _playerFaceChange.
	    /// </summary>
	    private void _playerChangeMotion()
	    {
	        _playerFaceChange(MOTION_CHARGE);
	    }

        private void _playerNormalMotion()
        {
            _playerFaceChange(MOTION_NORMAL);
        }

        private void _playerAttackMotion()
        {
            _playerFaceChange(MOTION_ATTACK);
        }

        private void _playerWinMotion()
        {
            _playerFaceChange(MOTION_WIN);
        }

        private void _playerLoseMotion()
        {
            _playerFaceChange(MOTION_LOSE);
        }

        private void _playerDamageMotion()
        {
            _playerFaceChange(MOTION_DAMAGE);
        }

        /// <summary>
        /// The win case also updates the sub player.
        /// </summary>
        private void _playerFaceChange(int face_flag)
	    {
	        switch (face_flag)
	        {
	            case MOTION_NORMAL:
	                SpecialMuttanClass.normal();
	                break;
	            case MOTION_DAMAGE:
	                SpecialMuttanClass.damage();
	                break;
	            case MOTION_WIN:
					SpecialMuttanClass.win();
		            SubPlayerClass.win();
		            break;
	            case MOTION_LOSE:
	                SpecialMuttanClass.lose();
	                break;
	            case MOTION_CHARGE:
	                SpecialMuttanClass.charge();
	                break;
	            case MOTION_ATTACK:
	                SpecialMuttanClass.attack();
	                break;
	            default:
	                break;
	        }
	    }
        
	    /// <summary>
	    /// Unknown face numbers fall through to default and change nothing; _playerFaceChange and
	    /// _subPlayerFaceChange follow the same rule.
	    /// </summary>
	    private void _enemyFaceChange(int face_flag)
	    {
	        switch (face_flag)
	        {
	            case MOTION_NORMAL:
	                specialCharacterClass.normal();
	                break;
	            case MOTION_DAMAGE:
	                specialCharacterClass.damage();
	                break;
	            case MOTION_WIN:
	                specialCharacterClass.win();
	                break;
	            case MOTION_LOSE:
	                specialCharacterClass.lose();
	                break;
	            case MOTION_CHARGE:
	                specialCharacterClass.charge();
	                break;
	            case MOTION_ATTACK:
	                specialCharacterClass.attack();
	                break;
	            default:
	                break;
	        }
	    }

	    private void _subPlayerFaceChange(int face_flag)
	    {
		    switch (face_flag)
		    {
			    case MOTION_NORMAL:
				    SubPlayerClass.normal();
				    break;
			    case MOTION_DAMAGE:
				    SubPlayerClass.damage();
				    break;
			    case MOTION_WIN:
				    SubPlayerClass.win();
				    break;
			    case MOTION_LOSE:
				    SubPlayerClass.lose();
				    break;
			    case MOTION_CHARGE:
				    SubPlayerClass.charge();
				    break;
			    case MOTION_ATTACK:
				    SubPlayerClass.attack();
				    break;
			    default:
				    break;
		    }
	    }
	    
        /// <summary>
        /// Re-links the enemy and player objects before the move, then runs step CameraMotionFlag
        /// of the current motion and advances the step. Example: body press step 1 is ENEMY with
        /// camera animation 1, so the opponent moves the camera; step 4 is PLAYER. A call after the
        /// last step throws in getCameraMotion.
        /// </summary>
        private void _cameraMoveMotion()
        {
            SpecialMuttanClass.setEnemyObj(specialCharacterClass.getEnemyObj());
            specialCharacterClass.setPlayerObj(SpecialMuttanClass.getPlayerObj());

        	int MotionAnime = ConstObj.getCameraMotion(MotionFlag, CameraMotionFlag);
        	string type = ConstObj.getMotion(MotionFlag, CameraMotionFlag);

        	switch( type )
        	{
	        	case Const.ENEMY:
		            specialCharacterClass.cameraMove(MotionFlag, MotionAnime, CameraFirstPosition);
		            break;
	        	case Const.PLAYER:
		            SpecialMuttanClass.cameraMove(MotionFlag, MotionAnime, CameraFirstPosition);
		            break;
		    }
            CameraMotionFlag++;
        }

	    /// <summary>
	    /// Plays gong sound 1, then has the battle controller show the result canvas.
	    /// </summary>
	    private void _resultPage()
	    {
	        gongSound(1);
	        controller.ShowResultCanvas();
	    }
    }
}
