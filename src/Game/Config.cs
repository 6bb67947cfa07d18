/*
 * Copies game tuning data into one scene object at start-up and serves it to the rest of the game.
 * In Awake it loads spreadsheet-derived assets from Resources, one asset per group of settings,
 * and copies their rows into the public struct fields and arrays below. Other code reaches the
 * data through the static Instance. Lookup methods (StageAt, CharacterAt, playerConfigAt,
 * GetMessageBy) only search what Awake has already filled. Language tables load first because
 * avatar descriptions are built through GetMessageBy partway through loading.
 */
using UnityEngine;
using System.Collections;

namespace Game
{
public class Config : MonoBehaviour {
	// Singleton instance property
	private static Config _Instance = null;
	/// <summary>
	/// Set by the first Config whose Awake runs; null until then, so reading it from another Awake
	/// that runs earlier returns null.
	/// </summary>
	public static Config Instance { get{ return _Instance; } }

	// Use this for initialization
	void Awake()
	{
		// A second Config leaves Instance pointing at the first one but still loads all of its own
		// tables below.
		if( _Instance == null )
			_Instance = this;

		// 言語
		defaultLang = Resources.Load( "ExcelData/Language/ENGLISH" ) as Entity_LANGUAGE;
		entityLang = _settingLanguage();

		// 方向のハッシュを作成
		_DirectionHash = new Hashtable();
		// Keys are boxed Direction values, so indexing with a Direction such as Direction.East
		// returns the string "East" as an object that callers must cast.
		_DirectionHash[Direction.North] = "North";
		_DirectionHash[Direction.South] = "South";
		_DirectionHash[Direction.East] = "East";
		_DirectionHash[Direction.West] = "West";

		// Each loader reads its asset with an "as" cast; if the asset is absent or of another
		// type, config is null and the following foreach on config.param throws
		// NullReferenceException, stopping the rest of Awake.
		_settingGameConfig();
		_settingCameraConfig();
		_settingPlayersParamConfig();
		_settingEnemyConfig();
		_settingObstacleConfig();
		_settingSpeedConfig();
		_settingRopeConfig();
		_settingCharactersConfig();
		_settingStagesConfig();
		_settingWeightSkillConfig();
		_settingMultiPlayItemDropConfig();
		// Must run after both language tables are loaded and _Instance is set, because
		// _settingAvatarComment formats text through Instance.GetMessageBy.
		_settingAvatarCharactersConfig();
		_settingWrestlerPlaceMentConfig();
		_settingAdColonyGainCoin();
		_settingStarConfig();
	}

	/// <summary>
	/// 方向用のハッシュを返す
	/// </summary>
	/// <returns>The hash.</returns>
	public Hashtable DirectionHash()
	{
		// Returns the table itself rather than a copy, so any change a caller makes is seen by
		// every other caller.
		return _DirectionHash;
	}

	/// <summary>
	/// GREE環境化の判定
	/// </summary>
	/// <returns>The GRE.</returns>
	public bool IsGREEApp()
	{
		// Always true as long as IsWFSApp returns false.
		return !IsWFSApp();
	}

	/// <summary>
	/// WFS環境化の判定
	/// </summary>
	/// <returns><c>true</c>, if WF was ised, <c>false</c> otherwise.</returns>
	public bool IsWFSApp()
	{
		return false;
	}
	
	/// <summary>
	/// Single-value loaders like this one overwrite the same struct once per row, so only the last
	/// row's values remain. With zero rows, the values set in the Inspector stay unchanged.
	/// </summary>
	private void _settingGameConfig()
	{
		Entity_GAME config = Resources.Load("ExcelData/GAME") as Entity_GAME;
		foreach ( Entity_GAME.Param d in config.param ) 
		{
			Game.Timer = d.Timer;
			Game.MPTimer = d.MPTimer;
			Game.EndlessTimer = d.EndlessTimer;
			Game.ChargeTimer = d.ChargeTimer;
			Game.ChargeRandomTimer = d.ChargeRandomTimer;
			Game.FeverTimeSeconds = d.FeverTimeSeconds;
			Game.RopePullSoundLag = d.RopePullSoundLag;
		}
	}
	private void _settingCameraConfig()
	{
		Entity_CAMERA config = Resources.Load("ExcelData/CAMERA") as Entity_CAMERA;
		foreach ( Entity_CAMERA.Param d in config.param ) 
		{
			Camera.SwitchingTimeAtMajarSkill = d.SwitchingTimeAtMajarSkill;
			Camera.SwitchingTimeAtCeiling = d.SwitchingTimeAtCeiling;
			Camera.SwitchingTimeAtMinorSkill = d.SwitchingTimeAtMinorSkill;
			Camera.MajarSkillDistance = d.MajarSkillDistance;
		}
	}
	/// <summary>
	/// Fills Players by position: row 0 goes to Players[0], and so on. Players must already hold at
	/// least as many entries as there are rows, or the indexing throws IndexOutOfRangeException.
	/// </summary>
	private void _settingPlayersParamConfig()
	{
		Entity_PLAYERS config = Resources.Load("ExcelData/PLAYERS") as Entity_PLAYERS;
		int arrayNo = 0;
		foreach ( Entity_PLAYERS.Param d in config.param ) {
			var charaId = (Character)d.ID;
			// Only Muttan (ID 1) and BuBu (ID 2) rows set the slot's ID. A row with any other ID
			// keeps whatever ID that slot already had, yet it still overwrites the slot's numbers.
			switch (charaId)
			{
			case Character.Muttan:
				Players[arrayNo].ID = Character.Muttan;
				break;
			case Character.BuBu:
				Players[arrayNo].ID = Character.BuBu;
				break;
			}
			Players[arrayNo].MajorSkillProbability = d.MajorSkillProbability;
			Players[arrayNo].MinorSkillProbability = d.MinorSkillProbability;
			Players[arrayNo].MajorSPAttackCeilingDamage = d.MajorSPAttackCeilingDamage;
			Players[arrayNo].GiantTime = d.GiantTime;
			Players[arrayNo].Speed.Minimum = d.Minimum;
			Players[arrayNo].Speed.Maximum = d.Maximum;
			Players[arrayNo].Speed.SlowDamageRatio = d.SlowDamageRatio;
			Players[arrayNo].Speed.NormalDamageRatio = d.NormalDamageRatio;
			Players[arrayNo].Speed.FastDamageRatio = d.FastDamageRatio;
			Players[arrayNo].Speed.FeverDamageRatio = d.FeverDamageRatio;
			Players[arrayNo].Jump.JumpHeight = d.JumpHeight;
			Players[arrayNo].Jump.JumpGlide = d.JumpGlide;
			Players[arrayNo].Jump.JumpUp = d.JumpUp;
			arrayNo++;
		}
	}
	private void _settingEnemyConfig()
	{
		Entity_ENEMY config = Resources.Load("ExcelData/ENEMY") as Entity_ENEMY;
		foreach ( Entity_ENEMY.Param d in config.param ) 
		{
			Enemy.ApproachSpeed = d.ApproachSpeed;
		}
	}
	private void _settingObstacleConfig()
	{
		Entity_OBSTACLE config = Resources.Load("ExcelData/OBSTACLE") as Entity_OBSTACLE;
		foreach ( Entity_OBSTACLE.Param d in config.param ) 
		{
			Obstacle.Damage = d.Damage;
			Obstacle.Quantity = d.Quantity;
		}
	}
	private void _settingSpeedConfig()
	{
		Entity_SPEED config = Resources.Load("ExcelData/SPEED") as Entity_SPEED;
		foreach ( Entity_SPEED.Param d in config.param ) 
		{
			Speed.Minimum = d.Minimum;
			Speed.Maximum = d.Maximum;
			Speed.SlowThreshold = d.SlowThreshold;
			Speed.NormalThreshold = d.NormalThreshold;
			Speed.FastThreshold = d.FastThreshold;
			Speed.FeverThreshold = d.FeverThreshold;
		}
	}
	/// <summary>
	/// Fills Characters by position, like Players. The numeric ID is cast straight to Character, so
	/// a row with ID 3 becomes SmallWonder.
	/// </summary>
	private void _settingCharactersConfig()
	{
		Entity_CHARACTERS config = Resources.Load("ExcelData/CHARACTERS") as Entity_CHARACTERS;
		
		int arrayNo = 0;
		foreach ( Entity_CHARACTERS.Param d in config.param ) 
		{
			Character charaId = (Character)d.ID;
			Characters[arrayNo].ID = charaId;
			Characters[arrayNo].Name = d.Name;
			Characters[arrayNo].Hp = d.Hp;
			Characters[arrayNo].AttackPower = d.AttackPower;
			Characters[arrayNo].SkillTimer = d.SkillTimer;
			Characters[arrayNo].SkillAttackTimer = d.SkillAttackTimer;
			Characters[arrayNo].SkillName = d.SkillName;
			Characters[arrayNo].LastAttackName = d.LastAttackName;
			Characters[arrayNo].ApproachSpeed = d.ApproachSpeed;
			Characters[arrayNo].AttackInterval = d.AttackInterval;
			Characters[arrayNo].AttackingTimer = d.AttackingTimer;
			Characters[arrayNo].AttackSpeedForce = d.AttackSpeedForce;
			Characters[arrayNo].AttackDamage = d.AttackDamage;
			arrayNo++;
		}
	}
	private void _settingStagesConfig()
	{
		Entity_STAGES config = Resources.Load("ExcelData/STAGES") as Entity_STAGES;
		int arrayNo = 0;
		foreach ( Entity_STAGES.Param d in config.param ) 
		{
			// The numeric table ID becomes a string (ID 3 becomes "3"), because StageAt matches
			// stages by string equality.
			Stages[arrayNo].ID = d.ID.ToString();
			Stages[arrayNo].Name = d.Name.ToString();
			Stages[arrayNo].IsChampionMatch = d.IsChampionMatch;
			// The four enemy slots are cast from their numeric IDs. An ID of 0 gives
			// Character.None.
			Stages[arrayNo].EnemyCharacterID_0 = (Character)d.EnemyCharacterID_0;
			Stages[arrayNo].EnemyCharacterID_1 = (Character)d.EnemyCharacterID_1;
			Stages[arrayNo].EnemyCharacterID_2 = (Character)d.EnemyCharacterID_2;
			Stages[arrayNo].EnemyCharacterID_3 = (Character)d.EnemyCharacterID_3;
			Stages[arrayNo].itemConfig.HeartThrowRnd = d.HeartThrowRnd;
			Stages[arrayNo].itemConfig.SpeedUpThrowRnd = d.SpeedUpThrowRnd;
			Stages[arrayNo].itemConfig.SunflowerSeedThrowRnd = d.SunflowerSeedThrowRnd;
			Stages[arrayNo].itemConfig.CoinThrowRnd = d.CoinThrowRnd;
			// Each stage carries its own coin range and item throw chances; TournamentWinCoin is
			// only set here, not in the shared multiplayer item settings.
			Stages[arrayNo].itemConfig.gainCoin.max = d.GainCoinMax;
			Stages[arrayNo].itemConfig.gainCoin.min = d.GainCoinMin;
			Stages[arrayNo].itemConfig.ThrowTime = d.ThrowTime;
			Stages[arrayNo].itemConfig.TournamentWinCoin = d.TournamentWinCoin;
			arrayNo++;
		}
	}

	/// <summary>
	/// マルチプレイアイテム用
	/// </summary>
	private void _settingMultiPlayItemDropConfig()
	{
		// Uses the same ItemConfig shape as a stage, but it is stored once in MitemConfig. The
		// last row wins, and TournamentWinCoin is never written here.
		Entity_MULTI_ITEM config = Resources.Load("ExcelData/MULTI_ITEM") as Entity_MULTI_ITEM;
		foreach ( Entity_MULTI_ITEM.Param d in config.param ) 
		{
			MitemConfig.HeartThrowRnd = d.HeartThrowRnd;
			MitemConfig.SpeedUpThrowRnd = d.SpeedUpThrowRnd;
			MitemConfig.SunflowerSeedThrowRnd = d.SunflowerSeedThrowRnd;
			MitemConfig.CoinThrowRnd = d.CoinThrowRnd;
			MitemConfig.gainCoin.max = d.GainCoinMax;
			MitemConfig.gainCoin.min = d.GainCoinMin;
			MitemConfig.ThrowTime = d.ThrowTime;
		}
	}
	/// <summary>
	/// Both assets are read as Entity_AVATAR_MUTTAN: index 0 is the MUTTAN table and index 1 the
	/// BUBU table. AvatarParamConfigs must therefore hold at least two entries, one per table, in
	/// that order.
	/// </summary>
	private void _settingAvatarCharactersConfig()
	{
		Entity_AVATAR_MUTTAN[] avatarConfigs;
		avatarConfigs = new Entity_AVATAR_MUTTAN[2];
		avatarConfigs[0] = Resources.Load("ExcelData/AVATAR_MUTTAN") as Entity_AVATAR_MUTTAN;
		avatarConfigs[1] = Resources.Load("ExcelData/AVATAR_BUBU") as Entity_AVATAR_MUTTAN;
		
		int arrayNo = 0;
		bool isFirst = false;
		foreach ( Entity_AVATAR_MUTTAN config in avatarConfigs )
		{
			foreach ( Entity_AVATAR_MUTTAN.Param d in config.param ) 
			{
				// The character ID for each AvatarParamConfigs entry comes from the first row of
				// its table only. isFirst is reset after each table so the next table sets its own
				// ID.
				if( !isFirst )
				{
					AvatarParamConfigs[arrayNo].ID = (Character)d.ID;
					isFirst = true;
				}
				// Rows are placed by their AvatarId, not by row order; a row with AvatarId 5
				// writes Configs[5]. Configs must be longer than the largest AvatarId, and a
				// repeated AvatarId keeps the later row.
				AvatarParamConfigs[arrayNo].Configs[d.AvatarId].AvatarId = d.AvatarId;
				AvatarParamConfigs[arrayNo].Configs[d.AvatarId].AvatarItemParamConfig.FeverAddTimer = d.FeverAddTimer;
				AvatarParamConfigs[arrayNo].Configs[d.AvatarId].AvatarItemParamConfig.AttackAddPower = d.AttackAddPower;
				AvatarParamConfigs[arrayNo].Configs[d.AvatarId].AvatarItemParamConfig.HpAdd = d.HpAdd;
				AvatarParamConfigs[arrayNo].Configs[d.AvatarId].AvatarItemParamConfig.JumpingAddTimer = d.JumpingAddTimer;
				AvatarParamConfigs[arrayNo].Configs[d.AvatarId].AvatarItemParamConfig.CoinAddRate = d.CoinAddRate;
				AvatarParamConfigs[arrayNo].Configs[d.AvatarId].AvatarItemParamConfig.CoinPrice = d.CoinPrice;
				AvatarParamConfigs[arrayNo].Configs[d.AvatarId].AvatarItemParamConfig.Comment = _settingAvatarComment( d );
			}
			arrayNo++;
			isFirst = false;
		}
	}
	/// <summary>
	/// Builds a one-line localized effect text that shows only the stat chosen by AvatarTypeId;
	/// type 0 or any unlisted type gives an empty string.
	/// </summary>
	private string _settingAvatarComment( Entity_AVATAR_MUTTAN.Param e )
	{
		string comment = string.Empty;
		switch( e.AvatarTypeId )
		{
		case 0:
			comment = string.Empty;
			break;
		case 1:
			// For FeverAddTimer 2 the result is the AVATAR_FEVER text, then "+2", then the seconds
			// label. A key missing from both language tables gives null, which string.Format
			// prints as empty text.
			comment = string.Format( "{0} +{1} {2}", 
			                        Instance.GetMessageBy("AVATAR_FEVER"), e.FeverAddTimer
			                        , Instance.GetMessageBy("AVATAR_SECONDS_LABEL") );
			break;
		case 2:
			comment = string.Format( "{0} +{1}", 
			                        Instance.GetMessageBy("AVATAR_STRENGTH"), e.AttackAddPower );			
			break;
		case 3:
			// HpAdd is stored as a fraction and shown as a percentage: 0.25 becomes "HP +25%".
			// This case uses fixed English text instead of a message key.
			comment = string.Format( "HP +{0}%", e.HpAdd * 100f );			
			break;
		case 4:
			comment = string.Format( "{0} +{1} {2}", 
			                        Instance.GetMessageBy("AVATAR_JUMP"), e.JumpingAddTimer, 
			                        Instance.GetMessageBy("AVATAR_SECONDS_LABEL") );
			break;
		case 5:
			// The rate is a multiplier, so CoinAddRate 2 reads as the get-coins label, then "x2",
			// then the coins label.
			comment = string.Format( "{0} x{1} {2}", 
			                        Instance.GetMessageBy("LABEL_GETCOINS"), e.CoinAddRate, 
			                        Instance.GetMessageBy("LABEL_COINS") );
			break;
		}
		return comment;
	}
	private void _settingWrestlerPlaceMentConfig()
	{
		// Fills WrestlerPlacementConfigs by position. Each row's ID is cast to
		// WrestlerCombinations, so ID 4 is MP_2Player. Each row carries four positions, built from
		// separate X, Y and Z columns.
		Entity_WRESTLER_PLACEMENT config = Resources.Load("ExcelData/WRESTLER_PLACEMENT") as Entity_WRESTLER_PLACEMENT;

		int arrayNo = 0;
		foreach ( Entity_WRESTLER_PLACEMENT.Param d in config.param ) 
		{
			WrestlerPlacementConfigs[arrayNo].ID = (WrestlerCombinations)d.ID;
			WrestlerPlacementConfigs[arrayNo].Wrestler1 = new Vector3(d.Wrestler1_X, d.Wrestler1_Y, d.Wrestler1_Z);
			WrestlerPlacementConfigs[arrayNo].Wrestler2 = new Vector3(d.Wrestler2_X, d.Wrestler2_Y, d.Wrestler2_Z);
			WrestlerPlacementConfigs[arrayNo].Wrestler3 = new Vector3(d.Wrestler3_X, d.Wrestler3_Y, d.Wrestler3_Z);
			WrestlerPlacementConfigs[arrayNo].Wrestler4 = new Vector3(d.Wrestler4_X, d.Wrestler4_Y, d.Wrestler4_Z);
			arrayNo++;
		}
	}
	private void _settingWeightSkillConfig()
	{
		// Single-value loader: the last row's values remain in WeightSConfig.
		Entity_WEIGHT_SKILL_CONFIG config = Resources.Load("ExcelData/WEIGHT_SKILL_CONFIG") as Entity_WEIGHT_SKILL_CONFIG;
		foreach ( Entity_WEIGHT_SKILL_CONFIG.Param d in config.param ) 
		{
			WeightSConfig.Force = d.Force;
			WeightSConfig.AttackPower = d.AttackPower;
			WeightSConfig.GiantDamage = d.GiantDamage;
			WeightSConfig.EnemyDamage = d.EnemyDamage;
			WeightSConfig.WaitTime = d.WaitTime;
			WeightSConfig.EnemyMoveWaitTime = d.EnemyMoveWaitTime;
		}
	}
	private void _settingRopeConfig()
	{
		// Single-value loader: the last row's values remain in Rope.
		Entity_ROPE config = Resources.Load("ExcelData/ROPE") as Entity_ROPE;
		foreach ( Entity_ROPE.Param d in config.param ) 
		{
			Rope.Elasticity = d.Elasticity;
			Rope.LeveragePower = d.LeveragePower;
			Rope.ReturnSpeed = d.ReturnSpeed;
			Rope.MultiplyReturnForceRatio = d.MultiplyReturnForceRatio;
		}
	}
	private void _settingAdColonyGainCoin()
	{
		// Single-value loader: the last row's range remains in adColonyGainCoin.
		Entity_ADCOLONY_GAIN_COIN config = Resources.Load("ExcelData/ADCOLONY_GAIN_COIN") as Entity_ADCOLONY_GAIN_COIN;
		foreach ( Entity_ADCOLONY_GAIN_COIN.Param d in config.param ) 
		{
			adColonyGainCoin.min = d.min;
			adColonyGainCoin.max = d.max;
		}
	}
	private void _settingStarConfig()
	{
		// Fills StarConfigs by position; StarConfigs must hold at least as many entries as the
		// table has rows.
		Entity_STAR config = Resources.Load("ExcelData/STAR") as Entity_STAR;
		int arrayNo = 0;
		foreach ( Entity_STAR.Param d in config.param ) 
		{
			StarConfigs[arrayNo].Star = d.Star;
			StarConfigs[arrayNo].Time = d.Time;
			arrayNo++;
		}
	}

	// 開発で使いそうな関数
	public StageConfig StageAt( string stageId )
	{
		// SPで追加していくStageの番号が、Endlessを含めずMPに追加したときに
		// StagesConfig配列の要素数を超えない場合は、MP用のデータを格納する
		if( System.Int32.Parse( stageId ) > Stages.Length )
		{
			// IDs above the stage count are clamped down to the count: with 10 stages, "12"
			// becomes "10". A matching stage then exists only if some stage's ID equals that
			// count, for example IDs "1" to "10". Int32.Parse throws FormatException on a
			// non-numeric ID.
			stageId = Stages.Length.ToString();
		}
		// Linear search that returns the first stage with an equal ID string. If none matches, the
		// method throws ArgumentOutOfRangeException.
		foreach ( StageConfig stage in Stages )
		{
			if ( stage.ID == stageId ) 
				return stage; 
		}
		throw new System.ArgumentOutOfRangeException( "StageID", stageId, "Stage not found" );
	}

	/// <summary>
	/// Returns a copy of the struct, because the foreach variable is a value copy; changing the
	/// result does not change Characters.
	/// </summary>
	public CharacterConfig CharacterAt( Character characterId )
	{
		foreach ( CharacterConfig character in Characters  )
		{
	 		if ( character.ID == characterId ) 
				return character; 
		}
		throw new System.ArgumentOutOfRangeException( "Character ID", characterId, "Character not found" );
	}

	/// <summary>
	/// Returns a copy of the first Players entry with a matching ID. A slot whose ID was never set
	/// does not match, and if nothing matches the method throws.
	/// </summary>
	public PlayerConfig playerConfigAt( Character characterId )
	{
		foreach ( PlayerConfig config in Players  )
		{
	 		if ( config.ID == characterId ) 
				return config; 
		}
		throw new System.ArgumentOutOfRangeException( "Character ID", characterId, "Character not found" );
	}
	/// <summary>
	/// Searches the same Players array in the same way as playerConfigAt, so both methods return
	/// the same entry for the same character.
	/// </summary>
	public PlayerConfig subPlayerConfigAt(Character characterId)
	{
		
		foreach ( PlayerConfig config in Players  )
		{
	 		if ( config.ID == characterId ) 
				return config; 
		}
		throw new System.ArgumentOutOfRangeException( "Character ID", characterId, "Character not found" );
	}
	#region Languages
	/// <summary>
	/// 言語データを読み込んで返す
	/// </summary>
	/// <returns>The config.</returns>
	private Entity_LANGUAGE _settingLanguage()
	{
		// Picks the language table from the device language. Any language not listed falls to the
		// default case, which loads English.
		switch(Application.systemLanguage)
		{
			// 中国語
			case SystemLanguage.Chinese:
				return Resources.Load( "ExcelData/Language/CHINESE" ) as Entity_LANGUAGE;
			
			// 英語
			case SystemLanguage.English:
				return Resources.Load( "ExcelData/Language/ENGLISH" ) as Entity_LANGUAGE;

			// フランス語
			case SystemLanguage.French:
				return Resources.Load( "ExcelData/Language/FRENCH" ) as Entity_LANGUAGE;

			// ドイツ語
			case SystemLanguage.German:
				return Resources.Load( "ExcelData/Language/GERMAN" ) as Entity_LANGUAGE;

			// インドネシア語
			case SystemLanguage.Indonesian:
				return Resources.Load( "ExcelData/Language/INDONESIAN" ) as Entity_LANGUAGE;

			// イタリア語
			case SystemLanguage.Italian:
				return Resources.Load( "ExcelData/Language/ITALIAN" ) as Entity_LANGUAGE;

			// 日本語
			case SystemLanguage.Japanese:
				return Resources.Load( "ExcelData/Language/JAPANESE" ) as Entity_LANGUAGE;

			// 韓国語
			case SystemLanguage.Korean:
				return Resources.Load( "ExcelData/Language/KOREAN" ) as Entity_LANGUAGE;

			// ポルトガル語
			case SystemLanguage.Portuguese:
				return Resources.Load( "ExcelData/Language/PORTUGUESE" ) as Entity_LANGUAGE;

			// ロシア語
			case SystemLanguage.Russian:
				return Resources.Load( "ExcelData/Language/RUSSAIN" ) as Entity_LANGUAGE;

			// スペイン語
			case SystemLanguage.Spanish:
				return Resources.Load( "ExcelData/Language/SPANISH" ) as Entity_LANGUAGE;

			// トルコ語
			case SystemLanguage.Turkish:
				return Resources.Load( "ExcelData/Language/TURKISH" ) as Entity_LANGUAGE;

			// ベトナム語
			case SystemLanguage.Vietnamese:
				return Resources.Load( "ExcelData/Language/VIETNAMESE" ) as Entity_LANGUAGE;

			// 指定なし
			default:
				return Resources.Load( "ExcelData/Language/ENGLISH" ) as Entity_LANGUAGE;
		}
	}

	/// <summary>
	/// メッセージを取得
	/// </summary>
	/// <returns>The message by.</returns>
	/// <param name="key">Key.</param>
	public string GetMessageBy( string key )
	{
		// Entityから取得
		for ( int i = 0; i < entityLang.param.Count; i++ )
		{
			// The first entry with an equal key wins, so a duplicate key later in the table is
			// never returned.
			if( entityLang.param[i].key == key )
			{
				return entityLang.param[i].message;
			}
		}

		// デフォルトの言語で取得
		for ( int i = 0; i < defaultLang.param.Count; i++ )
		{
			// Only reached when the key is absent from the system-language table; this searches
			// the English table loaded in Awake.
			if( defaultLang.param[i].key == key )
			{
				return defaultLang.param[i].message;
			}
		}

		// Null when neither table has the key, so callers must handle a null message.
		return null;
	}

	/// <summary>
	/// Always the English table; set in Awake before any loader runs.
	/// </summary>
	private Entity_LANGUAGE defaultLang;
	/// <summary>
	/// The table for the device language; may be the same asset as defaultLang when the device
	/// language is English or unlisted.
	/// </summary>
	private Entity_LANGUAGE entityLang;
	#endregion

	/// <summary>
	/// Equals the four enemy slots in StageConfig and the four wrestler positions in
	/// WrestlerPlacementConfig.
	/// </summary>
	public const int ENEMY_QUANTITY = 4;
	public bool DebugMode = false;

	// ゲームの設定
	[System.Serializable]
	public struct GameConfig
	{
		public float Timer;
		public float MPTimer;
		public float EndlessTimer;
		/// <summary>
		/// Range attributes only limit Inspector sliders; values copied from the tables in Awake
		/// are not clamped to these ranges.
		/// </summary>
		[Range(4f,20f)]
		public float ChargeTimer;
		[Range(1f,3f)]
		public float ChargeRandomTimer;
		[Range(1f,60f)]
		public float FeverTimeSeconds;
		[Range(  0f,  100f)]public float RopePullSoundLag;
	}
	public GameConfig Game;
	// カメラ移動の設定
	[System.Serializable]
	public struct CameraConfig
	{
		public float SwitchingTimeAtMajarSkill;
		public float SwitchingTimeAtCeiling;
		public float SwitchingTimeAtMinorSkill;
		public float MajarSkillDistance;
	}
	public CameraConfig Camera;
	// プレイヤーの設定
	[System.Serializable]
	public struct PlayerConfig
	{
		/// <summary>
		/// Must match the Character value searched for by playerConfigAt and subPlayerConfigAt.
		/// </summary>
		public Character ID;
		public int MajorSkillProbability;
		public int MinorSkillProbability;
		public int MajorSPAttackCeilingDamage;
		[Range(  0f,   5f)] public float GiantTime;
		public PlayerSpeedConfig Speed;
		public PlayerJumpConfig Jump;
	}
	[System.Serializable]
	public struct PlayerSpeedConfig
	{
		[Range(  0f,  20f)]public float Minimum;
		[Range(  0f,  20f)]public float Maximum;
		[Range(  0f,  10f)]public float SlowDamageRatio;
		[Range(  0f,  10f)]public float NormalDamageRatio;
		[Range(  0f,  10f)]public float FastDamageRatio;
		[Range(  0f,  10f)]public float FeverDamageRatio;
	}
	[System.Serializable]
	public struct PlayerJumpConfig
	{
		[Range(  3f,   6f)] public float JumpHeight;
		[Range(  1f,   2f)] public float JumpGlide;
		[Range(0.1f, 0.3f)] public float JumpUp ;
	}
	public PlayerConfig[] Players;
	
	// 敵の設定
	[System.Serializable]
	public struct EnemyConfig
	{
		[Range(  0f,   3f)] public float ApproachSpeed;
	}
	public EnemyConfig Enemy;
	// 障害物の設定
	[System.Serializable]
	public struct ObstacleConfig
	{
		[Range(  0f,   5f)] public int Damage;
		[Range(  0f,  10f)] public int Quantity;
	}
	public ObstacleConfig Obstacle;
	// スピードの設定
	[System.Serializable]
	public struct SpeedConfig
	{
		[Range(  0f,  20f)]public float Minimum;
		[Range(  0f,  20f)]public float Maximum;
		[Range(  0f,   1f)]public float SlowThreshold;
		[Range(  0f,   1f)]public float NormalThreshold;
		[Range(  0f,   1f)]public float FastThreshold;
		[Range(  0f,   1f)]public float FeverThreshold;
	}
	public SpeedConfig Speed;
	private struct SpeedThreshold
	{
		[Range(  0f,   1f)]public float Slow;
		[Range(  0f,   1f)]public float Normal;
		[Range(  0f,   1f)]public float Fast;
		[Range(  0f,   1f)]public float Fever;
	}
	// ロープの設定
	[System.Serializable]
	public struct RopeConfig
	{
		[Range(  0f,   3f)] public float Elasticity;
		[Range(  0f,   1f)] public float LeveragePower;
		[Range(  1f, 200f)] public float ReturnSpeed;
		[Range(  0f, 300f)]	public float MultiplyReturnForceRatio;
	}
	public RopeConfig Rope;

	/// <summary>
	/// The placement loader casts numeric table IDs to this enum, so 0 to 3 are the single-player
	/// layouts and 4 to 6 the multiplayer ones.
	/// </summary>
	public enum WrestlerCombinations
	{
		SP_1Enemy = 0,
		SP_2Enemy,
		SP_3Enemy,
		SP_4Enemy,
		MP_2Player,
		MP_3Player,
		MP_4Player
	}
	[System.Serializable]
	public struct WrestlerPlacementConfig
	{
		/// <summary>
		/// Set from the row's numeric ID; it is stored here and not used for lookup by this class.
		/// </summary>
		public WrestlerCombinations ID;
		public Vector3 Wrestler1;
		public Vector3 Wrestler2;
		public Vector3 Wrestler3;
		public Vector3 Wrestler4;
	}
	public WrestlerPlacementConfig[] WrestlerPlacementConfigs;

	// ブラックマスクの得意技それぞれの出現割合
	public BlackMaskSkillWrestlerConfig[] BlackMaskSkillWrestlers;
	[System.Serializable]
	public struct BlackMaskSkillWrestlerConfig
	{
		public Character ID;
		[Range(0, 100f)]
		public float AppearingRatio;
	}

	public WeightSkillConfig WeightSConfig;
	[System.Serializable]
	public struct WeightSkillConfig
	{
		[Range(10f,1000f)] public float Force;
		[Range( 1f,100f)] public int AttackPower;
		[Range( 1f,100f)] public int GiantDamage;
		[Range( 0f,100f)] public int EnemyDamage;
		[Range( 1f, 10f)] public float WaitTime;
		[Range(0.5f, 10f)] public float EnemyMoveWaitTime;
	}	

	// キャラごとのアバター設定
	public CharaAvatarParamConfig[] AvatarParamConfigs;
	[System.Serializable]
	public struct CharaAvatarParamConfig
	{
		public Character ID;
		/// <summary>
		/// Indexed by AvatarId in _settingAvatarCharactersConfig, so its length must exceed the
		/// largest AvatarId in that character's table.
		/// </summary>
		public AvatarParamConfig[] Configs;
	}
	
	[System.Serializable]
	public struct AvatarParamConfig
	{
		[Range(0,20)]
		public int AvatarId;
		public AvatarItemParamConfig AvatarItemParamConfig;
	}
	
	// Avartaの効果を入れるクラス
	[System.Serializable]
	public struct AvatarItemParamConfig
	{
		// femverの追加時間
		[Range(0,4f)]
		public float FeverAddTimer;
		
		// 攻撃力の追加量
		[Range(0,5f)]
		public float AttackAddPower;
		
		// HPの割合
		[Range(0,1)]
		public float HpAdd ;
	
		// ジャンプ時間の追加
		[Range(0.1f,0.5f)]
		public float JumpingAddTimer;
	
		// 取得コインの倍率
		[Range(1,2)]
		public int CoinAddRate ;
		
		// 価格
		[Range(0,40000f)]
		public int CoinPrice;

		// コメント	
		public string Comment;
	}
	
	// トーナメントの商品配合設定
	public TournamentConfig[] TournamentConfigs;

	[System.Serializable]
	public struct TournamentConfig
	{
		[Range(1,4)]
		public int TournamentId;
		public AvatarItemLotteryConfig[] AvatorConfigs;
	}
	
	// Avatarリストから商品を抽選してあげる際に使う
	[System.Serializable]
	public struct AvatarItemLotteryConfig
	{
		[Range(0,15)]
		public int AvatarId;
		
		[Range(0,1000)]
		public int DropWeight;
	}

	public StarConfig[] StarConfigs;
	public enum Star
	{
		Star1,
		Star2,
		Star3
	}
	[System.Serializable]
	public struct StarConfig
	{
		/// <summary>
		/// Filled from the table as a plain int, separate from the Star enum above.
		/// </summary>
		public int Star;
		public float Time;
	}
	
	public CharacterConfig[] Characters;
	
	[System.Serializable]
	public struct GainCoin
	{
		[Range(  1,  100)]
		public int max;
		[Range(  1,  100)]
		public int min;
	}
	
	[System.Serializable]
	public struct ItemConfig
	{
		[Range(  0,100)]
		public int HeartThrowRnd;
		[Range(  0,100)]
		public int SpeedUpThrowRnd;
		[Range(  0,100)]
		public int SunflowerSeedThrowRnd;
		[Range(  0,100)]
		public int CoinThrowRnd;
		public GainCoin gainCoin;
		[Range(  5,  60)]
		public float ThrowTime;
		public int TournamentWinCoin;
	}
	
	// ゲームで遊べる11キャラの設定をここに
	public enum  Character {
		/// <summary>
		/// Table IDs are cast straight to this enum: 0 is None, 1 Muttan, 2 BuBu, and so on. An ID
		/// outside 0 to 11 still casts, but it matches no name.
		/// </summary>
		None,
		Muttan,
		BuBu,
		SmallWonder,
		BallinFuzz,
		WildThunder,
		Kuma,
		CrazyFoot,
		BlackMask,
		SilverTurtle,
		Owl1,
		Owl2,
	};

	[System.Serializable]
	public struct CharacterConfig
	{
		public Character ID;
		public string Name;

		// レスラー個別のステータス
		[Range( 1,999)]	public int Hp;
		[Range( 0, 99)] public int AttackPower;
		[Range( 1, 60)] public float SkillTimer;
		[Range( 0, 30)] public float SkillAttackTimer;
		public string SkillName;
		public string LastAttackName;

		// 敵固有のパラメータ
		[Range( 0,  3f)]public float ApproachSpeed;
		[Range( 0, 60f)]public float AttackInterval;
		[Range(1f,  2f)]public float AttackingTimer;
		[Range( 0,100f)]public float AttackSpeedForce;
		[Range( 0,100)] public int AttackDamage;
	}
	
	// ステージ
	[System.Serializable]
	public struct StageConfig
	{
		/// <summary>
		/// Holds the numeric table ID as a string and is matched by StageAt.
		/// </summary>
		public string ID;

		public string Name;
		
		public bool IsChampionMatch;
		public Character EnemyCharacterID_0;
		public Character EnemyCharacterID_1;
		public Character EnemyCharacterID_2;
		public Character EnemyCharacterID_3;
		
		public ItemConfig itemConfig;
	}

	public ItemConfig MitemConfig;
	
	public StageConfig[] Stages;
	
	// 方向
	public enum  Direction
	{
		North,
		South,
		East,
		West,
	};
	/// <summary>
	/// Built in Awake; null until then.
	/// </summary>
	private Hashtable _DirectionHash;

	public enum ErrorCode
	{
		Error = 0,
		Network_Error,
		Network_ServerError,
		Network_CannotCreatedRoom,
		Network_CannotJoined,
		Network_Disconnect,
		Network_Timeout,
	}
	
	// adcolony報酬用
	public GainCoin adColonyGainCoin;
}
}
