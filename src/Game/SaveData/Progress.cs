/*
 * Persists player progress in Unity PlayerPrefs through one static class whose members each read
 * or write a key built by the nested Key class. Many keys embed the selected main or sub character
 * ID, so the same call reads different data after SelectedCharacterID or SelectedSubCharacterID
 * changes. Setters that depend on those IDs must therefore run after the ID they belong to is
 * written. Property setters generally call PlayerPrefs.Save after writing, and defaults returned
 * for missing keys stand in for unset progress. Score-style methods keep only improvements, while
 * flags such as tutorial, tournament clears and gained avatars are tested by key presence rather
 * than by stored value.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace Game.SaveData {
    /// <summary>
    /// All state lives in PlayerPrefs and the class keeps no fields, so every read goes to storage.
    /// </summary>
    public static class Progress {
        /// <summary>
        /// Tutorial Completed
        /// </summary>
        public static bool CompletesTutorial {
            get {
                // True once the tutorial key exists at all; CompleteTutorial stores 1, but the
                // value itself is never read, and DestroyTutorial clears it.
                return PlayerPrefs.HasKey( Key.CompletesTutorialKey );
            }
        }

        public static string PlayerName {
            set {
                // Written under the current main character's key, so each character keeps its own
                // name.
                PlayerPrefs.SetString( Key.PlayerNameKey(), value );
                PlayerPrefs.Save();
            }
            get {
                // Only the fallback name differs by character. With no saved name and BuBu
                // selected this returns "BuBu", and any unknown character ID falls back to the
                // Muttan name.
                Config.Character character =  (Config.Character)SelectedCharacterID;
                switch( character ) {
					case Config.Character.Muttan:
						return PlayerPrefs.GetString( Key.PlayerNameKey(), Config.Character.Muttan.ToString() );
					case Config.Character.BuBu:
						return PlayerPrefs.GetString( Key.PlayerNameKey(), Config.Character.BuBu.ToString() );
				default:
						return PlayerPrefs.GetString( Key.PlayerNameKey(), Config.Character.Muttan.ToString() );
				}
			}
        }

		/// <summary>
		/// Skill Name
		/// </summary>
        public static string SkillName {
            set {
                PlayerPrefs.SetString( Key.SkillNameKey(), value );
                PlayerPrefs.Save();
            }
            get {

				Config.Character character =  (Config.Character)SelectedCharacterID;
				
				// Starts from the Muttan config so the Muttan and default branches share it. Only
				// the BuBu branch swaps in its own config, whose SkillName becomes the default
				// when no skill name is saved for that character.
				Config.CharacterConfig cfg = Config.Instance.CharacterAt(Config.Character.Muttan);
                switch( character ) {
						case Config.Character.Muttan:
							return PlayerPrefs.GetString( Key.SkillNameKey(), cfg.SkillName );
						case Config.Character.BuBu:
							cfg = Config.Instance.CharacterAt(Config.Character.BuBu);
							return PlayerPrefs.GetString( Key.SkillNameKey(), cfg.SkillName );
					default:
							return PlayerPrefs.GetString( Key.SkillNameKey(), cfg.SkillName );
				}
			}
        }
        
        /// <summary>
        ///  Player Name and Color
        /// </summary>
        public static bool HasName() {
            // Each of these checks uses the key of the currently selected character, so the answer
            // can change after SelectedCharacterID is set.
            return PlayerPrefs.HasKey( Key.PlayerNameKey() );
        }
        public static bool HasSkillName() {
            return PlayerPrefs.HasKey( Key.SkillNameKey() );
        }
        public static bool HasColor() {
            // Tests the selected-color key that the SelectedPlayerColor setter writes for the
            // current main character.
            return PlayerPrefs.HasKey( Key.PlayerColorKey() );
		}
		public static bool HasColor(int color) {
			// Tests the per-color marker, which the SelectedPlayerColor setter writes for every
			// color it is given, so this reports whether that color was ever chosen for the
			// current character.
			return PlayerPrefs.HasKey(Key.PlayerColorKey(color));
		}


        /// <summary>
        /// Player Tounament
        /// </summary>
        public static bool HasClearStage(Game.GlobalState.PlayerWinTournament tounament) {
            // Clear flags are presence-only; any tournament value outside the four named tiers
            // maps to the bronze key in Key.
            return PlayerPrefs.HasKey( Key.StageWinTourament(tounament) );
        }
        
        public static bool HasClearStageBelt(Game.GlobalState.PlayerWinTournament tounament) {
            // Presence of the belt key is set by ClearStageWinBelt and is independent of the
            // tournament clear flag.
            return PlayerPrefs.HasKey( Key.StageWinBelt(tounament) );
        }
        
        /// <summary>
        /// Central list of PlayerPrefs key names. Builders that read Progress.SelectedCharacterID
        /// or SelectedSubCharacterID return a different key after the selection changes, so callers
        /// get per-character storage without passing the character in.
        /// </summary>
        static class Key {
            public const string DownLoadAppDateOnlyOne = "AW_DOWN_LOAD_APP_DATE_ONLY_ONE";
            public const string DownLoadAppDate        = "AW_DOWN_LOAD_APP_DATE";
            public const string AdColonyRedisplayTime  = "AW_ADCOLONY_REDISPLAY_TIME";
            public const string AdManagerInterstitialAdCount = "AW_AD_MANAGER_INTERSTITIAL_AD_COUNTER";
            public const string CompletesTutorialKey   = "AW_COMPLETES_TUTORIAL";
            public const string SelectedCharacter      = "AW_SELECTED_CHARACTER";
            public const string SelectedSubCharacter   = "AW_SELECTED_SUB_CHARACTER";
            public const string LoseBattleScoreCnt     = "AW_LOSE_BATTLE_SCORE_CNT";
			public const string EndlessEnemyDefeatedCnt= "AW_ENDLESS_ENEMY_DEFEATED_CNT";
			public const string EndlessEnemyDefeatedScore = "AW_ENDLESS_ENEMY_DEFEATED_SCORE";
            public static string PlayerNameKey() {
                return "AW_PLAYER_NAME_" + Progress.SelectedCharacterID;
            }
            public static string SkillNameKey() {
                return "AW_SKILL_NAME_" + Progress.SelectedCharacterID;
            }
            public static string PlayerColorKey() {
                // No underscore before the ID here, unlike the per-color overload. For character 1
                // this yields "AW_PLAYER_COLOR1", and the marker for color 3 is
                // "AW_PLAYER_COLOR_1_3".
                return "AW_PLAYER_COLOR" + Progress.SelectedCharacterID;
            }
			public static string PlayerColorKey(int color) {
				return "AW_PLAYER_COLOR_" + Progress.SelectedCharacterID + "_" + color;
			}
            public static string SubPlayerColorKey() {
                // Sub-character keys use the "AW_PLAYER_COLOR_" prefix followed by the sub ID, so
                // with sub character 2 this yields "AW_PLAYER_COLOR_2".
                return "AW_PLAYER_COLOR_" + Progress.SelectedSubCharacterID;
            }
            public static string SubPlayerColorKey(int color) {
                return "AW_PLAYER_COLOR_" + Progress.SelectedSubCharacterID + "_" + color;
            }
            public static string StageRecordKey(string stageId) {
                return "AW_STAGE_RECORD_" + stageId;
            }
            public static string StageWinTourament(Game.GlobalState.PlayerWinTournament tournament) {
                // Unlisted tournament values fall back to the bronze key, so they read and write
                // the bronze flag.
                switch( tournament ) {
                case GlobalState.PlayerWinTournament.Bronze:
                    return "AW_STAGE_WIN_BRONZE_TOURNAMENT";
                case GlobalState.PlayerWinTournament.Silver:
                    return "AW_STAGE_WIN_SILVER_TOURNAMENT";
                case GlobalState.PlayerWinTournament.Gold:
                    return "AW_STAGE_WIN_GOLD_TOURNAMENT";
                case GlobalState.PlayerWinTournament.Platinum:
                    return "AW_STAGE_WIN_PLATINUM_TOURNAMENT";
                default:
                    return "AW_STAGE_WIN_BRONZE_TOURNAMENT";
                }
            }
            public static string StageWinBelt(Game.GlobalState.PlayerWinTournament tournament) {
                // Same tier mapping as StageWinTourament with a "_BELT" suffix, keeping belt flags
                // apart from tournament flags.
                switch( tournament ) {
                case GlobalState.PlayerWinTournament.Bronze:
                    return "AW_STAGE_WIN_BRONZE_TOURNAMENT_BELT";
                case GlobalState.PlayerWinTournament.Silver:
                    return "AW_STAGE_WIN_SILVER_TOURNAMENT_BELT";
                case GlobalState.PlayerWinTournament.Gold:
                    return "AW_STAGE_WIN_GOLD_TOURNAMENT_BELT";
                case GlobalState.PlayerWinTournament.Platinum:
                    return "AW_STAGE_WIN_PLATINUM_TOURNAMENT_BELT";
                default:
                    return "AW_STAGE_WIN_BRONZE_TOURNAMENT_BELT";
                }
            }

            public static string StageScore(string stageId) {
                return "AW_STAGE_SCORE_" + stageId;
            }
            
            /// <summary>
            /// Equip slots are keyed by a fixed number, not by the selected character:
            /// MuttanEquipAvatar uses 1 and BubuEquipAvatar uses 2.
            /// </summary>
            public static string EquipAvatar(int id) {
                return "AW_EQUIP_AVATAR_" + id;
            }

            public static string GainAvator(string avatorId) {
                // Ownership is stored per main character; for example, avatar value 3 while
                // character 2 is selected maps to "AW_GAIN_AVATAR_2_3".
                return "AW_GAIN_AVATAR_" + Progress.SelectedCharacterID + "_" + avatorId;
            }
            
            public static string GainSubCharacter(int id) {
                return "AW_GAIN_SUB_CHARACTER_" + id;
            }
        }

        /// <summary>
        /// AD
        /// 
        /// </summary>
        public static DateTime AdColonyRedisplayTime {
            get {
                // A missing value reads as "0", which FromBinary turns into DateTime.MinValue, so
                // an unset time is always in the past.
                return DateTime.FromBinary( Convert.ToInt64(PlayerPrefs.GetString( Key.AdColonyRedisplayTime, "0")) );
            }
            set {
                // Stores the ToBinary long as a string because PlayerPrefs has no 64-bit integer
                // type.
                PlayerPrefs.SetString( Key.AdColonyRedisplayTime, value.ToBinary().ToString() );
                PlayerPrefs.Save();
            }
        }
        
        /// <summary>
        /// Counts calls in PlayerPrefs and returns true on every eighth call. The post-increment
        /// compares the stored value before adding one: stored 0 through 6 become 1 through 7 and
        /// return false, while a stored 7 passes the test, resets to 0 and returns true.
        /// </summary>
        public static bool AdManagerInterstitialAdCount() {
            bool ret = false;
            
            int count = PlayerPrefs.GetInt( Key.AdManagerInterstitialAdCount, 0 );
            
            if(count++ >= 7) {
                count = 0;
                ret = true;
            }
            
            // The counter is written back on every call, so the cycle survives restarts.
            PlayerPrefs.SetInt( Key.AdManagerInterstitialAdCount, count );
            PlayerPrefs.Save();
            
            return ret;
        }
        
        /// <summary>
        /// playerColor
        /// </summary>
        public static GlobalState.PlayerColor SelectedPlayerColor {
            set {
                // Stores the color under the current main character's key and also marks that
                // color as chosen under a separate string key. Both keys depend on
                // SelectedCharacterID, so set the character first when changing both.
                PlayerPrefs.SetInt( Key.PlayerColorKey(), (int)value);
                PlayerPrefs.SetString( Key.PlayerColorKey((int)value), value.ToString() );
                PlayerPrefs.Save();
            }
            get {
                // Defaults to color value 1 when the character has no saved color.
                return (GlobalState.PlayerColor)PlayerPrefs.GetInt( Key.PlayerColorKey(), 1 );
            }
        }
          public static int SelectedCharacterID {
            set {
                // Logs the analytics event only on the first character change ever; a PlayerPrefs
                // flag named after the event remembers that it fired.
                if( PlayerPrefs.GetInt(FlurryManager.EventId.CHANGE_CHARACTOR.ToString(), 0) == 0) {   
                    FlurryManager.logEvent(FlurryManager.EventId.CHANGE_CHARACTOR.ToString());
                    PlayerPrefs.SetInt(FlurryManager.EventId.CHANGE_CHARACTOR.ToString(), 1);
                }
                
                // The stored ID comes from the config entry looked up for value, not from value
                // itself.
                Config.PlayerConfig cfg = Config.Instance.playerConfigAt( (Config.Character)value );
                PlayerPrefs.SetInt( Key.SelectedCharacter, (int)cfg.ID );
                PlayerPrefs.Save();
            }
            get {
                // Defaults to 1 when nothing was selected; the Key builders that embed the main
                // character read this value.
                return PlayerPrefs.GetInt( Key.SelectedCharacter, 1 );
            }
        }
        
        public static GlobalState.PlayerWinTournament ClearPlayerWinTounament {
            set {
                // Write-only. Stores the tier's name under its tier key, but HasClearStage later
                // reads only whether that key exists.
                PlayerPrefs.SetString( Progress.Key.StageWinTourament(value), value.ToString() );
                PlayerPrefs.Save();
            }
        }        
        
        public static GlobalState.PlayerWinTournament ClearStageWinBelt {
            set {
                // Write-only, like ClearPlayerWinTounament, but for the belt key that
                // HasClearStageBelt tests.
                PlayerPrefs.SetString( Progress.Key.StageWinBelt(value), value.ToString() );
                PlayerPrefs.Save();
            }
        }

        public static int loseBattleCnt {
            set {
                // The setter adds rather than replaces: with 4 stored, assigning 3 saves 7, and
                // the getter returns the running total.
                int cnt = PlayerPrefs.GetInt( Key.LoseBattleScoreCnt, 0 );
                    
                PlayerPrefs.SetInt( Key.LoseBattleScoreCnt, value + cnt );
                PlayerPrefs.Save();
            }
            get {
                return PlayerPrefs.GetInt( Key.LoseBattleScoreCnt, 0 );
            }
        }
        
        public static AvatarState.Param MuttanEquipAvatar {
            set {
                PlayerPrefs.SetInt( Key.EquipAvatar(1), (int)value );
                PlayerPrefs.Save();
            }
            get {
                // An unsaved slot reads as enum value 0.
                return (AvatarState.Param)PlayerPrefs.GetInt( Key.EquipAvatar(1), 0 );
            }
        }
        
        public static AvatarState.BubuParam BubuEquipAvatar {
            set {
                PlayerPrefs.SetInt( Key.EquipAvatar(2), (int)value );
                PlayerPrefs.Save();
            }
            get {
                return (AvatarState.BubuParam)PlayerPrefs.GetInt( Key.EquipAvatar(2), 0 );
            }
        }
        
        public static int SelectedEquipAvatar {
            set {
				// Routes to the equip slot of the selected main character, casting the int to that
				// character's avatar enum; unknown characters use Muttan's slot.
				Config.Character character =  (Config.Character)SelectedCharacterID;
                switch( character ) {
				case Config.Character.Muttan:
					MuttanEquipAvatar = (AvatarState.Param)value;
					break;
				case Config.Character.BuBu:
					BubuEquipAvatar = (AvatarState.BubuParam)value;
					break;
				default:
					MuttanEquipAvatar = (AvatarState.Param)value;
					break;
				}
            }
            get {
				// Uses the same routing as the setter, so a value written here reads back while
				// the character stays selected.
				Config.Character character =  (Config.Character)SelectedCharacterID;

                switch( character ) {
				case Config.Character.Muttan:
					return (int)MuttanEquipAvatar;
				case Config.Character.BuBu:
					return (int)BubuEquipAvatar;
				default:
					return (int)MuttanEquipAvatar;
				}   
            }
        }

        public static int SelectedSubCharacterID {
            set {
                // As with the main character, the saved ID is taken from the sub-player config
                // found for value.
                Config.PlayerConfig cfg = Config.Instance.subPlayerConfigAt( (Config.Character)value );
                PlayerPrefs.SetInt( Key.SelectedSubCharacter, (int)cfg.ID );
                
                PlayerPrefs.Save();
            }
            get {
                // Defaults to 2 when no sub character was chosen.
                return PlayerPrefs.GetInt( Key.SelectedSubCharacter, 2 );
            }
        }
        
        public static GlobalState.PlayerColor SelectedSubPlayerColor {
            set {
                // Keyed by the sub character ID, so the sub character must be set before its
                // color, as GainSubPlayer and playerChange do.
                PlayerPrefs.SetInt( Key.SubPlayerColorKey(), (int)value);
                PlayerPrefs.SetString( Key.SubPlayerColorKey((int)value), value.ToString() );
                PlayerPrefs.Save();
            }
            get {
                return (GlobalState.PlayerColor)PlayerPrefs.GetInt( Key.SubPlayerColorKey(), 1 );
            }
        }
        
        public static int SelectedSubEquipAvatar {
            get {
				// Read-only. Picks the equip slot by the sub character's type, and because slots
				// belong to a character type rather than a role, it returns the same value as
				// SelectedEquipAvatar when main and sub are the same character.
				Config.Character character =  (Config.Character)SelectedSubCharacterID;
                switch( character ) {
				case Config.Character.Muttan:
					return (int)MuttanEquipAvatar;
				case Config.Character.BuBu:
					return (int)BubuEquipAvatar;
				default:
					return (int)MuttanEquipAvatar;
				} 
            }
        }

        public static int EndlessEnemyDefeatedCnt {
            set {
                // Plain overwrite with no accumulation, unlike loseBattleCnt.
                PlayerPrefs.SetInt( Key.EndlessEnemyDefeatedCnt, value );
                PlayerPrefs.Save();
            }
            get {
                return PlayerPrefs.GetInt( Key.EndlessEnemyDefeatedCnt, 0 );
            }
        }

        /// <summary>
        /// StageProgress
        /// </summary>

        public static string GetLastUnlockedStageId() {
            // Walks IDs from the stage count down to 0 and returns the ID after the highest one
            // with a record. With 10 stages and records for "1" to "3", the result is "4". With no
            // records it returns "1", and a record for stage "10" yields "11".
            int stage_len = Config.Instance.Stages.Length;
            
        
            for(int i = stage_len; i >= 0; i--) {
                string stage_id = i.ToString();
                
                if(!HasRecord(stage_id)) {
                    continue;
                }
                
                return (i + 1).ToString();
            }
            
            return "1";
        }
        public static bool HasRecord(string stageId) {
            return PlayerPrefs.HasKey(Key.StageRecordKey(stageId));
        }
        public static float GetRecord(string stageId) {
            // Returns 0 when the stage has no record, so use HasRecord to tell a missing time from
            // a zero.
            return PlayerPrefs.GetFloat(Key.StageRecordKey(stageId), 0.0f);
        }

        public static bool HasStageScore(int stageId) {
            return _hasStageScore(stageId.ToString());
        }
        
        private static bool _hasStageScore(string stageId) {
        
            return PlayerPrefs.HasKey(Key.StageScore(stageId));
        }

        public static bool HasGainSubPlayer(int id) {
            // Presence marks a gained sub player; GainSubPlayer stores 1, but the value is never
            // read.
            return PlayerPrefs.HasKey(Key.GainSubCharacter(id));
        }
        
        /// <summary>
        /// score
        /// </summary>
        public static int getScore(string stageId) {
            return _getScore(stageId);
        }

        public static int getScore(int stageId) {
            return _getScore(stageId.ToString());
        }

        private static int _getScore(string stageId) {
            // PlayerPrefs.GetInt returns 0 for a missing key, so an unscored stage reads as 0.
            return PlayerPrefs.GetInt(Key.StageScore(stageId));
        }
        
        /// <summary>
        /// loseBattleScore
        /// </summary>
        public static bool HasLoseBattleScore() {
            // Becomes true once loseBattleCnt has been assigned.
            return PlayerPrefs.HasKey(Key.LoseBattleScoreCnt);
        }

		/// <summary>
		/// enemydefeat
		/// </summary>
		public static bool HasEnemyDefeatedScore() {
			// True once endlessEnemyDefeatedScore has saved a score at least once.
			return PlayerPrefs.HasKey(Key.EndlessEnemyDefeatedScore);
		}
        
        
        /// <summary>
        /// SaveData
        /// </summary>
        public static void RecordBattle(string stageId, float time) {
            // The clear event is logged only on the first record for a stage. Later runs overwrite
            // the time whatever its value, unlike RecordScore, which keeps the best.
            if(!PlayerPrefs.HasKey(Key.StageRecordKey(stageId))) {
                FlurryManager.logEvent(FlurryManager.EventId.CLEAR_BATTLE.ToString() + stageId);
            }
            
            PlayerPrefs.SetFloat(Key.StageRecordKey(stageId), time);
            PlayerPrefs.Save();
        }
        
         public static float getRecordBattle(string stageId) {
            return PlayerPrefs.GetFloat(Key.StageRecordKey(stageId), 0.0f);
        }
        /// <summary>
        /// score
        /// </summary>
        public static void RecordScore(string stageId, int star) {
            // Keeps the highest star count: with 2 saved, 3 replaces it and 1 is ignored without
            // saving. A first score is always written.
            if(_hasStageScore(stageId)) {
                int savedStar = PlayerPrefs.GetInt(Key.StageScore(stageId));
                if(star > savedStar) {
                    PlayerPrefs.SetInt(Key.StageScore(stageId), star);
                    PlayerPrefs.Save();   
                }
            } else {
                PlayerPrefs.SetInt(Key.StageScore(stageId), star);
                PlayerPrefs.Save();
            }
        }
        
        /// <summary>
        /// avatar
        /// </summary>
        public static bool HasGainAvatar(AvatarState.Param ap) {
            return PlayerPrefs.HasKey(Key.GainAvator(((int)ap).ToString())); 
        }
        
        public static bool HasGainAvatar(AvatarState.BubuParam bap) {
            return PlayerPrefs.HasKey(Key.GainAvator(((int)bap).ToString())); 
        }

        public static System.Collections.ArrayList HasGainAvatarDictionary() {
            // Returns a list holding one dictionary of ownership flags for the selected
            // character's avatar enum, Muttan or BuBu; for any other character the list is empty.
            System.Collections.ArrayList list = new System.Collections.ArrayList();

			Config.Character character =  (Config.Character)SelectedCharacterID;
			
            switch( character ) {
				case Config.Character.Muttan:
					list.Add(_gainAvatarDictionary());
					break;
				case Config.Character.BuBu:
					list.Add(_gainAvatarBubuDictionary());
					break;
            }                    
            return list;
        }
        
        private static System.Collections.Generic.Dictionary<AvatarState.Param, bool> _gainAvatarDictionary() {
            System.Collections.Generic.Dictionary<AvatarState.Param, bool> dic = new System.Collections.Generic.Dictionary<AvatarState.Param, bool>();
            
            AvatarState.Param[] apList = ((AvatarState.Param[])Enum.GetValues(typeof(AvatarState.Param)));
            foreach (AvatarState.Param ap in apList) {
                // Enum value 0 is left out of the map. Each flag comes from the per-character key,
                // so it reflects the currently selected character.
                if (ap == 0) {
                    continue;
                }
                dic.Add(ap, HasGainAvatar(ap));
            }
            return dic;
        }
        
        private static System.Collections.Generic.Dictionary<AvatarState.BubuParam, bool> _gainAvatarBubuDictionary() {
            System.Collections.Generic.Dictionary<AvatarState.BubuParam, bool> dic = new System.Collections.Generic.Dictionary<AvatarState.BubuParam, bool>();
            
            AvatarState.BubuParam[] apList = ((AvatarState.BubuParam[])Enum.GetValues(typeof(AvatarState.BubuParam)));
            foreach (AvatarState.BubuParam ap in apList) {
                // Same rules as the Muttan map, applied to the BuBu avatar enum.
                if (ap == 0) {
                    continue;
                }
                dic.Add(ap, HasGainAvatar(ap));
            }
            return dic;
        }
        
        /// <summary>
        /// Avatar
        /// </summary>
        public static void GainAvatar(AvatarState.Param ap) {
            // Writes only once. The stored int is the avatar's own value, but callers only test
            // whether the key exists.
            if(!HasGainAvatar(ap)) {
                PlayerPrefs.SetInt(Key.GainAvator(((int)ap).ToString()), (int)ap);
                PlayerPrefs.Save();  
            }
        }
       
        public static void GainAvatar(AvatarState.BubuParam bap) {
            // Same write-once rule for the BuBu enum; both overloads share the per-character key
            // format.
            if(!HasGainAvatar(bap)) {
                PlayerPrefs.SetInt(Key.GainAvator(((int)bap).ToString()), (int)bap);
                PlayerPrefs.Save();  
            }
        }
        
        /// <summary>
        /// gainPlayer
        /// </summary>
        public static void GainSubPlayer(int id) {
            // On first gain the sub player is also selected and set to Red. The ID is assigned
            // before the color because the color key is built from the sub character ID. Gaining
            // an already gained ID does nothing.
            if(!HasGainSubPlayer(id)){
                PlayerPrefs.SetInt(Key.GainSubCharacter(id), 1);
                PlayerPrefs.Save();   
                
                // Auto Changed And Color Red
                SelectedSubCharacterID = id;
                SelectedSubPlayerColor = GlobalState.PlayerColor.Red;
            }
        }
        
		/// <summary>
		/// DebugGainPlayer
		/// </summary>
		public static bool DebugGainSubPlayer(int id) {
			bool gained = false;
			// Works like GainSubPlayer, but only when Config.Instance.DebugMode is set, and
			// returns true only when it newly grants the sub player.
			if (Config.Instance.DebugMode) {	
				if(!HasGainSubPlayer(id)){
					PlayerPrefs.SetInt(Key.GainSubCharacter(id), 1);
                	PlayerPrefs.Save();   
                    
					// Auto Changed
					SelectedSubCharacterID = id;
                	SelectedSubPlayerColor = GlobalState.PlayerColor.Red;
						
					gained = true;
				}
			}
			return gained;
		}
		
        /// <summary>
        /// Tutorial and Name
        /// </summary>
        public static void DestroyTutorial() {
            // Removing the key is what makes CompletesTutorial false again.
            PlayerPrefs.DeleteKey(Key.CompletesTutorialKey);
        }
        
       public static void DestroyName() {
            // Deletes only the current main character's name and skill name; the other character's
            // saved values stay.
            PlayerPrefs.DeleteKey(Key.PlayerNameKey());
			PlayerPrefs.DeleteKey(Key.SkillNameKey());
		}

        public static void CompleteTutorial() {
            PlayerPrefs.SetInt(Key.CompletesTutorialKey, 1);
        }

        /// <summary>
        /// Stage
        /// </summary>
        public static void DestroyStageRecord(string stageId) {
            PlayerPrefs.DeleteKey(Key.StageRecordKey(stageId));
        }

        public static void DestroyAllStageRecords() {
            // Clears records for the IDs listed in the stage config, one key per stage.
            foreach(Config.StageConfig stage in Config.Instance.Stages) {
                DestroyStageRecord(stage.ID);
            }
        }

        /// <summary>
        /// Player Change
        /// </summary>
        public static void playerChange(int player_id) {
            // Muttan is always selectable, BuBu only after it has been gained as a sub player, and
            // any other ID is ignored.
            Config.Character cType =  (Config.Character)player_id;
                
            switch( cType ) {
                case Config.Character.Muttan:
                    break;
                case Config.Character.BuBu:
                    if(!(HasGainSubPlayer(player_id))) { return; }
                    break;
                default:
                    return;
            }
            
            if (SelectedCharacterID != player_id) {
                // The sub color is read before the sub ID changes, since its key is built from
                // that ID. The current main character and color then move to the sub slot, and the
                // requested character becomes main with the old sub color. Setting
                // SelectedCharacterID before SelectedPlayerColor stores the color under the new
                // character's key; for example, Muttan red with BuBu blue as sub becomes BuBu blue
                // with Muttan red as sub.
                GlobalState.PlayerColor subPlayerColor = SelectedSubPlayerColor;
                
                Progress.SelectedSubCharacterID = Progress.SelectedCharacterID;
                Progress.SelectedSubPlayerColor = Progress.SelectedPlayerColor;
                    
                Progress.SelectedCharacterID = player_id;
                Progress.SelectedPlayerColor = subPlayerColor;
            }
        }
        
        /// <summary>
        /// Date
        /// </summary>
        public static DateTime DownLoadAppDate {
            get {
                return DateTime.FromBinary( Convert.ToInt64(PlayerPrefs.GetString( Key.DownLoadAppDate, "0")) );
            }
            set {
                // Write-once: after the first assignment a flag blocks later ones, so this keeps
                // the first value ever set, and the getter reads DateTime.MinValue until then.
                if(PlayerPrefs.GetInt( Key.DownLoadAppDateOnlyOne, 0 ) == 1) {
                    return;
                }
                
                PlayerPrefs.SetInt( Key.DownLoadAppDateOnlyOne, 1);
                PlayerPrefs.SetString( Key.DownLoadAppDate, value.ToBinary().ToString());
                PlayerPrefs.Save();
            }
        }

		/// <summary>
		/// Endless
		/// </summary>
		public static long getEndlessEnemyDefeatedScore() {
			// The best score is stored as a string because it is a long.
			string score = PlayerPrefs.GetString(Key.EndlessEnemyDefeatedScore, "0");
			return System.Convert.ToInt64(score);
		}

		public static long endlessEnemyDefeatedScore(float time, int defeatedCnt) {	
			long score = 0;
			long currentScore = 0;
			// Keeps the best score. A new result equal to or above the saved one replaces it and
			// is returned; otherwise the saved score is returned unchanged. The first result is
			// always saved.
			if (HasEnemyDefeatedScore()) {
				currentScore = endlessEnemyDefeatedScoreCalc(time, defeatedCnt);
				score = getEndlessEnemyDefeatedScore();
				if (score <= currentScore) {
					PlayerPrefs.SetString(Key.EndlessEnemyDefeatedScore, System.Convert.ToString(currentScore));
        			PlayerPrefs.Save();  
					return currentScore;
				}
				return score;
			} else {
				currentScore = endlessEnemyDefeatedScoreCalc(time, defeatedCnt);
				PlayerPrefs.SetString(Key.EndlessEnemyDefeatedScore, System.Convert.ToString(currentScore));
        		PlayerPrefs.Save();  
				return currentScore;
			}
		}

		public static long endlessEnemyDefeatedScoreCalc(float time, int defeatedCnt) {
			// The score is the time left on the endless timer plus the number of defeated enemies.
			// Convert.ToInt64 rounds the difference to the nearest integer, so a timer of 60, a
			// time of 12.4 and 5 defeats give 48 + 5 = 53.
			return System.Convert.ToInt64(Config.Instance.Game.EndlessTimer - time) + System.Convert.ToInt64(defeatedCnt);
		}
	}
}
