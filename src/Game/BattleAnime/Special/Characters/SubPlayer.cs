/*
 * Shows the partner character in the special battle animation as sprites, chosen from multiplayer
 * join data or from save data. Awake builds the sub-player object, hangs a child sprite object for
 * its avatar under it and then draws the normal face, so each face method only swaps the two
 * sprites for a motion number. While sub_player_follow_flag is set, Update turns every present
 * character toward the camera and aims the camera at the sub player. In the backdrop motion at
 * camera steps 5 to 7, it then overrides the enemy's orientation.
 */
using UnityEngine;

namespace Game.BattleAnime.Special.Characters
{
    public class SubPlayer : Base
    {
		private Face.Characters.Base faceclass;

        private MultiPlayer.Status multi_status;

        public override void Awake()
        {
            // Order matters: the avatar child needs SubPlayerObj as its parent, and _setting draws
            // sprites onto both objects.
            _initSubPlayerObj();
            InitSubAvatarObj(SubPlayerObj, "AvatarObject");
            _setting();
        }

        public override void Start()
        {
            base.Start();
        }

        public override void Update()
        {
            if (sub_player_follow_flag)
            {
                _follow();
            }
        }

        private void _follow()
        {
            if (PlayerObj != null)
            {
                PlayerObj.transform.LookAt(CameraObj.transform);
            }
            if (EnemyObj != null)
            {
                EnemyObj.transform.LookAt(CameraObj.transform);
                _settingScale();
            }
            if (AvatarObj != null)
            {
                AvatarObj.transform.LookAt(CameraObj.transform);
            }
            if (SubPlayerObj != null)
            {
                SubPlayerObj.transform.LookAt(CameraObj.transform);
            }
            if (SubAvatarObj != null)
            {
                SubAvatarObj.transform.LookAt(CameraObj.transform);
            }
            CameraObj.transform.LookAt(SubPlayerObj.transform);

	        // These rotations run after the LookAt calls above, so for these camera steps they
	        // replace the facing just set.
	        if (motion_flag == Const.BACKDROP_MOTION)
	        {
		        switch(camera_flag)
		        {
			        case 5:
				        _setScale();
				        EnemyObj.transform.rotation = new Quaternion(0f, 0f, 180f, 1f);
			        break;
			        // Steps 6 and 7 also rotate the sub avatar; step 5 rotates only the enemy.
			        case 6:
			        case 7:
				        _setScale();
				        SubAvatarObj.transform.rotation = new Quaternion(0f, 0f, 180f, 1f);
				        EnemyObj.transform.rotation = new Quaternion(0f, 0f, 180f, 1f);
			        break;
		        }
	        }
		}

        public override void followflag(bool flag)
        {
            sub_player_follow_flag = flag;
        }

	    public override void normal()
	    {
		    Motion(MOTION_NORMAL);
		}

	    public override void charge()
	    {
		    Motion(MOTION_CHARGE);
		}
		
		public override void attack()
	    {
		    Motion(MOTION_ATTACK);
		}

	    public override void win()
	    {
		    Motion(MOTION_WIN);
		}

	    public override void lose()
	    {
		    Motion(MOTION_LOSE);
		}

	    public override void damage()
	    {
		    Motion(MOTION_DAMAGE);
		}
		
        private void _setting()
        {
            if (GlobalState.Instance.PlayMode == GlobalState.MULTI_PLAY)
            {
                var joinMapStatus = Battle.State.Instance.MultiJoinPlayerStatus;
                // multi_status must be set before Motion, which reads characterId, color and
                // avator from it in multi play.
                multi_status = joinMapStatus["sub_player"];

                Motion(MOTION_NORMAL);
                _settingBuBuPosition((Config.Character) multi_status.characterId);
            }
            else
            {
                Motion(MOTION_NORMAL);
                _settingBuBuPosition((Config.Character) SaveData.Progress.SelectedSubCharacterID);
            }
        }

        public override void setEnemyObj(GameObject enemyObj)
        {
            EnemyObj = enemyObj;
        }

        /// <summary>
        /// Makes a negative x scale positive, for example -1 becomes 1; zero stays zero, and y and
        /// z are untouched.
        /// </summary>
        private void _setScale()
		{
			var scale = EnemyObj.transform.localScale;
			if (scale.x <= 0f)
			{
				scale.x *= -1f;
			}
			EnemyObj.transform.localScale = scale;
		}

		private void InitSubAvatarObj(GameObject go, string name)
	    {
		    SubAvatarObj = new GameObject();
			SubAvatarObj.name = name;
		    SubAvatarObj.transform.SetParent(go.transform);
			// Sits just off the parent on local z at unit scale, with a sprite renderer for the
			// avatar layer.
			SubAvatarObj.transform.localPosition = new Vector3(0.0f, 0.0f, 0.001f);
			SubAvatarObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		    var renderer = SubAvatarObj.AddComponent<SpriteRenderer>();
		    renderer.sortingOrder = 0;
	    }
        
		/// <summary>
		/// Sets the character image for faceNum and the avatar sprite for faceNum - 1, so avatar
		/// indices run one below face numbers.
		/// </summary>
		private void Motion(int faceNum)
		{
		    if (GlobalState.Instance.PlayMode == GlobalState.MULTI_PLAY)
		    {
			    SubPlayerObj.GetComponent<SpriteRenderer>().sprite =
				    AvatarState.FindCharacterImageSprite(multi_status.characterId, multi_status.color, faceNum);

			    // Only Muttan and BuBu have avatar lookups here; for any other character the
			    // avatar sprite is left as it was.
			    switch ((Config.Character) multi_status.characterId)
			    {
				    case Config.Character.Muttan:
					    SubAvatarObj.GetComponent<SpriteRenderer>().sprite =
						    AvatarState.FindMuttanAvatarSprite((AvatarState.Param) multi_status.avator, faceNum - 1);
					    break;
				    case Config.Character.BuBu:
					    SubAvatarObj.GetComponent<SpriteRenderer>().sprite =
						    AvatarState.FindBubuAvatarSprite((AvatarState.BubuParam) multi_status.avator, faceNum - 1);
					    break;
			    }
		    }
		    else
		    {
			    SubPlayerObj.GetComponent<SpriteRenderer>().sprite =
				    AvatarState.FindCharacterImageSprite(SaveData.Progress.SelectedSubCharacterID,
					    (int) SaveData.Progress.SelectedSubPlayerColor, faceNum);
			    SubAvatarObj.GetComponent<SpriteRenderer>().sprite =
				    AvatarState.FindSubAvatarSprite((AvatarState.Param) SaveData.Progress.SelectedSubEquipAvatar,
					    faceNum - 1);
		    }
		}

        private void _settingBuBuPosition(Config.Character character)
        {
            // Only BuBu is raised 0.5 on local y; every other character keeps its current
            // position.
            switch (character)
            {
                case Config.Character.BuBu:
                    SubPlayerObj.transform.localPosition = new Vector3(0f, 0.5f, 0f);
                break;
            }
        }
	}
}
