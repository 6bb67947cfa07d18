/*
 * Links saved game progress to Unity's Social API, with Google Play Games activated as the
 * platform at login. Awake fills four maps keyed by the achivementData and leaderboardsData
 * values: one pair holds checker class names and the other holds platform IDs, chosen by app and
 * platform. It then attaches each checker class as a component of the object named GameCenter. A
 * report call stores its id and kind in fields, and _report routes to _progress or _score, which
 * fetch that component, ask it through exec and send the result through Social, with the callbacks
 * writing reportStatus. The show methods refresh all entries before opening the platform UI.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Game.Systems
{
    public class GameCenter : MonoBehaviour
    {
        #region name parameter
//******************************************************************

        private const string ACHIVEMENT_NAME = "Achivement";  //パラメータ名
        private const string LEADERBOARDS_NAME = "LeaderBoards";  //パラメータ名

        /// <summary>
        /// Achievement IDs for the WFS app, paired in _wfsSetting with the achivementData members
        /// in declaration order.
        /// </summary>
        private const string WFS_ACHIVEMENT_NAME_1 = "YOUR_ACHIEVEMENT_ID_A1";  //Googleが振り分けた実績名
        private const string WFS_ACHIVEMENT_NAME_2 = "YOUR_ACHIEVEMENT_ID_A2";  //Googleが振り分けた実績名
        private const string WFS_ACHIVEMENT_NAME_3 = "YOUR_ACHIEVEMENT_ID_A3";  //Googleが振り分けた実績名
        private const string WFS_ACHIVEMENT_NAME_4 = "YOUR_ACHIEVEMENT_ID_A4";  //Googleが振り分けた実績名
        private const string WFS_ACHIVEMENT_NAME_5 = "YOUR_ACHIEVEMENT_ID_A5";  //Googleが振り分けた実績名
        private const string WFS_ACHIVEMENT_NAME_6 = "YOUR_ACHIEVEMENT_ID_A6";  //Googleが振り分けた実績名
        private const string WFS_ACHIVEMENT_NAME_7 = "YOUR_ACHIEVEMENT_ID_A7";  //Googleが振り分けた実績名
        private const string WFS_ACHIVEMENT_NAME_8 = "YOUR_ACHIEVEMENT_ID_A8";  //Googleが振り分けた実績名
        private const string WFS_ACHIVEMENT_NAME_9 = "YOUR_ACHIEVEMENT_ID_A9";  //Googleが振り分けた実績名
        private const string WFS_ACHIVEMENT_NAME_10 = "YOUR_ACHIEVEMENT_ID_A10";  //Googleが振り分けた実績名
        private const string WFS_ACHIVEMENT_NAME_11 = "YOUR_ACHIEVEMENT_ID_A11";  //Googleが振り分けた実績名
        private const string WFS_LEADERBOARDS_NAME_1 = "YOUR_LEADERBOARD_ID_A1";  //Googleが振り分けたリーダーボード名
        
        /// <summary>
        /// IDs for the other app; _jalsatoSetting uses them as written on Android and with every
        /// '-' removed elsewhere.
        /// </summary>
        private const string JALSATO_ACHIVEMENT_NAME_1 = "YOUR_ACHIEVEMENT_ID_B1";  //Googleが振り分けた実績名
        private const string JALSATO_ACHIVEMENT_NAME_2 = "YOUR_ACHIEVEMENT_ID_B2";  //Googleが振り分けた実績名
        private const string JALSATO_ACHIVEMENT_NAME_3 = "YOUR_ACHIEVEMENT_ID_B3";  //Googleが振り分けた実績名
        private const string JALSATO_ACHIVEMENT_NAME_4 = "YOUR_ACHIEVEMENT_ID_B4";  //Googleが振り分けた実績名
        private const string JALSATO_ACHIVEMENT_NAME_5 = "YOUR_ACHIEVEMENT_ID_B5";  //Googleが振り分けた実績名
        private const string JALSATO_ACHIVEMENT_NAME_6 = "YOUR_ACHIEVEMENT_ID_B6";  //Googleが振り分けた実績名
        private const string JALSATO_ACHIVEMENT_NAME_7 = "YOUR_ACHIEVEMENT_ID_B7";  //Googleが振り分けた実績名
        private const string JALSATO_ACHIVEMENT_NAME_8 = "YOUR_ACHIEVEMENT_ID_B8";  //Googleが振り分けた実績名
        private const string JALSATO_ACHIVEMENT_NAME_9 = "YOUR_ACHIEVEMENT_ID_B9";  //Googleが振り分けた実績名
        private const string JALSATO_ACHIVEMENT_NAME_10 = "YOUR_ACHIEVEMENT_ID_B10";  //Googleが振り分けた実績名
        private const string JALSATO_ACHIVEMENT_NAME_11 = "YOUR_ACHIEVEMENT_ID_B11";  //Googleが振り分けた実績名
        private const string JALSATO_LEADERBOARDS_NAME_1 = "YOUR_LEADERBOARD_ID_B1";  //Googleが振り分けたリーダーボード名

//******************************************************************
        #endregion

        #region class name parameter
//******************************************************************

        private const string CLASS_NAME = "Game.Systems.Achivement.";  //実績クラス呼び出しパラメータ名
        private const string CLASS_LEADER_NAME = "Game.Systems.Leaderboards.";  //リーダーボードクラス呼び出しパラメータ名

//******************************************************************
        #endregion
        #region dict

        private Dictionary<int, string> achievement_dict = new Dictionary<int, string>();  //実績保管配列
        private Dictionary<int, string> leaderboards_dict = new Dictionary<int, string>();  //リーダーボード保管配列
        /// <summary>
        /// class_dict and achievement_dict must hold the same keys, because _progress checks a key
        /// only in class_dict and then indexes achievement_dict with it; the same holds for the two
        /// leaderboard maps in _score.
        /// </summary>
        private Dictionary<int, string> class_dict = new Dictionary<int, string>();  //実績クラス保管配列
        private Dictionary<int, string> class_leader_dict = new Dictionary<int, string>();  //リーダーボードクラス保管配列

        #endregion

        #region Game Object parameter

        /// <summary>
        /// Result of the latest report, written by the report callbacks, or set to false when an id
        /// has no checker class; a check that fails leaves it unchanged.
        /// </summary>
        private bool reportStatus = false;  //レポート結果
        /// <summary>
        /// Object holding every checker component, found by name in _classAdd and searched by type
        /// in _progress and _score.
        /// </summary>
        private GameObject GoogleObject;
        
        #endregion

        #region "Report" status
//******************************************************************

        private static GameCenter _instance;
        private static Dictionary<string, int> reportMaster;

//******************************************************************
        #endregion

        #region delegate parameter
//******************************************************************

        private static System.Action<bool> targetDetectCallback;
        private static System.Action<bool> authenticateCallback;

//******************************************************************
        #endregion
        private int reportId = 1;
        /// <summary>
        /// reportId and reportType are instance state that _report reads. A report call sets both
        /// first.
        /// </summary>
        private string reportType = string.Empty;

        #region enum
//******************************************************************

        public enum achivementData
        {
            /// <summary>
            /// Values run from 1 to 11 and serve as the keys of class_dict and achievement_dict, so
            /// a new member needs an entry in _classSetting and in both ID setup methods.
            /// </summary>
            ChangeName = 1,
            ChangeSkillName,
            ChangeCostume,
            ChangeAllCostume,
            WinBronzeTournament,
            WinSilverTournament,
            WinGoldTournament,
            WinPlatinumTournament,
            ScoreTwo,
            ScoreThree,
            LoseBattle,
        }

        public enum leaderboardsData
        {
            /// <summary>
            /// Key 1 of class_leader_dict and leaderboards_dict; LeaderboardRefresh reports every
            /// member of this enum.
            /// </summary>
            BesttimeBlackmask = 1,
        }

//******************************************************************
        #endregion

        public static GameCenter Instance
        {
            // Created lazily on first access and kept across scene loads; _instance is set only
            // here, so a GameCenter made any other way is never returned.
            get
            {
                if (_instance == null)
                {
                    // The object is named before AddComponent, which runs Awake at once, so the
                    // GameObject.Find call in _classAdd can already locate it.
                    _instance = new GameObject("GameCenter").AddComponent<GameCenter>();
                    DontDestroyOnLoad(_instance.gameObject);
                }
                return _instance;
            }
        }

        /// <summary>
        /// The order matters: _classSetting fills class_dict before _classAdd walks it, and the ID
        /// maps are filled before any report can index them.
        /// </summary>
        public void Awake()
        {
            _classSetting();

            if (Config.Instance.IsWFSApp())
            {
                _wfsSetting();
            }
            else
            {
                _jalsatoSetting();
            }
            _classAdd();
        }

        /// <summary>
        /// For these int-based enums GetHashCode gives the member's value, so the keys here are 1
        /// to 11; Dictionary.Add throws on a repeated key, so each member must be listed once.
        /// </summary>
        private void _classSetting()
        {
            class_dict.Add(achivementData.ChangeName.GetHashCode(), "ChangeName");
            class_dict.Add(achivementData.ChangeSkillName.GetHashCode(), "ChangeSkillName");
            class_dict.Add(achivementData.ChangeCostume.GetHashCode(), "ChangeCostume");
            class_dict.Add(achivementData.ChangeAllCostume.GetHashCode(), "ChangeAllCostume");
            class_dict.Add(achivementData.WinBronzeTournament.GetHashCode(), "WinBronzeTournament");
            class_dict.Add(achivementData.WinSilverTournament.GetHashCode(), "WinSilverTournament");
            class_dict.Add(achivementData.WinGoldTournament.GetHashCode(), "WinGoldTournament");
            class_dict.Add(achivementData.WinPlatinumTournament.GetHashCode(), "WinPlatinumTournament");
            class_dict.Add(achivementData.ScoreTwo.GetHashCode(), "Score.Two");
            class_dict.Add(achivementData.ScoreThree.GetHashCode(), "Score.Three");
            class_dict.Add(achivementData.LoseBattle.GetHashCode(), "LoseBattle");
            
            class_leader_dict.Add(leaderboardsData.BesttimeBlackmask.GetHashCode(), "Besttime.Blackmask");
        }

        private void _classAdd()
        {
            // Depends on this component's object being named GameCenter, as Instance names it.
            GoogleObject = GameObject.Find("GameCenter");

            foreach (KeyValuePair<int, string> _class in class_dict)
            {
                // Type.GetType resolves the namespace-qualified name in the calling assembly, and
                // each checker becomes one component that _progress later fetches by the same
                // type.
                GoogleObject.AddComponent(System.Type.GetType(CLASS_NAME + _class.Value));
            }

            foreach (KeyValuePair<int, string> _class in class_leader_dict)
            {
                GoogleObject.AddComponent(System.Type.GetType(CLASS_LEADER_NAME + _class.Value));
            }
        }

        private void _wfsSetting()
        {
            // The keys mirror _classSetting, so each checker class has a matching ID.
            achievement_dict.Add(achivementData.ChangeName.GetHashCode(), WFS_ACHIVEMENT_NAME_1);
            achievement_dict.Add(achivementData.ChangeSkillName.GetHashCode(), WFS_ACHIVEMENT_NAME_2);
            achievement_dict.Add(achivementData.ChangeCostume.GetHashCode(), WFS_ACHIVEMENT_NAME_3);
            achievement_dict.Add(achivementData.ChangeAllCostume.GetHashCode(), WFS_ACHIVEMENT_NAME_4);
            achievement_dict.Add(achivementData.WinBronzeTournament.GetHashCode(), WFS_ACHIVEMENT_NAME_5);
            achievement_dict.Add(achivementData.WinSilverTournament.GetHashCode(), WFS_ACHIVEMENT_NAME_6);
            achievement_dict.Add(achivementData.WinGoldTournament.GetHashCode(), WFS_ACHIVEMENT_NAME_7);
            achievement_dict.Add(achivementData.WinPlatinumTournament.GetHashCode(), WFS_ACHIVEMENT_NAME_8);
            achievement_dict.Add(achivementData.ScoreTwo.GetHashCode(), WFS_ACHIVEMENT_NAME_9);
            achievement_dict.Add(achivementData.ScoreThree.GetHashCode(), WFS_ACHIVEMENT_NAME_10);
            achievement_dict.Add(achivementData.LoseBattle.GetHashCode(), WFS_ACHIVEMENT_NAME_11);
            
            leaderboards_dict.Add(leaderboardsData.BesttimeBlackmask.GetHashCode(), WFS_LEADERBOARDS_NAME_1);
        }

        private void _jalsatoSetting()
        {
            // Android uses the IDs as written, while every other platform gets the same IDs with
            // each '-' removed by Replace.
            if (Application.platform == RuntimePlatform.Android)
            {
                achievement_dict.Add(achivementData.ChangeName.GetHashCode(), JALSATO_ACHIVEMENT_NAME_1);
                achievement_dict.Add(achivementData.ChangeSkillName.GetHashCode(), JALSATO_ACHIVEMENT_NAME_2);
                achievement_dict.Add(achivementData.ChangeCostume.GetHashCode(), JALSATO_ACHIVEMENT_NAME_3);
                achievement_dict.Add(achivementData.ChangeAllCostume.GetHashCode(), JALSATO_ACHIVEMENT_NAME_4);
                achievement_dict.Add(achivementData.WinBronzeTournament.GetHashCode(), JALSATO_ACHIVEMENT_NAME_5);
                achievement_dict.Add(achivementData.WinSilverTournament.GetHashCode(), JALSATO_ACHIVEMENT_NAME_6);
                achievement_dict.Add(achivementData.WinGoldTournament.GetHashCode(), JALSATO_ACHIVEMENT_NAME_7);
                achievement_dict.Add(achivementData.WinPlatinumTournament.GetHashCode(), JALSATO_ACHIVEMENT_NAME_8);
                achievement_dict.Add(achivementData.ScoreTwo.GetHashCode(), JALSATO_ACHIVEMENT_NAME_9);
                achievement_dict.Add(achivementData.ScoreThree.GetHashCode(), JALSATO_ACHIVEMENT_NAME_10);
                achievement_dict.Add(achivementData.LoseBattle.GetHashCode(), JALSATO_ACHIVEMENT_NAME_11);
                
                leaderboards_dict.Add(leaderboardsData.BesttimeBlackmask.GetHashCode(), JALSATO_LEADERBOARDS_NAME_1);
            }
            else
            {
                
                achievement_dict.Add(achivementData.ChangeName.GetHashCode(), JALSATO_ACHIVEMENT_NAME_1.Replace("-", string.Empty));
                achievement_dict.Add(achivementData.ChangeSkillName.GetHashCode(), JALSATO_ACHIVEMENT_NAME_2.Replace("-", string.Empty));
                achievement_dict.Add(achivementData.ChangeCostume.GetHashCode(), JALSATO_ACHIVEMENT_NAME_3.Replace("-", string.Empty));
                achievement_dict.Add(achivementData.ChangeAllCostume.GetHashCode(), JALSATO_ACHIVEMENT_NAME_4.Replace("-", string.Empty));
                achievement_dict.Add(achivementData.WinBronzeTournament.GetHashCode(), JALSATO_ACHIVEMENT_NAME_5.Replace("-", string.Empty));
                achievement_dict.Add(achivementData.WinSilverTournament.GetHashCode(), JALSATO_ACHIVEMENT_NAME_6.Replace("-", string.Empty));
                achievement_dict.Add(achivementData.WinGoldTournament.GetHashCode(), JALSATO_ACHIVEMENT_NAME_7.Replace("-", string.Empty));
                achievement_dict.Add(achivementData.WinPlatinumTournament.GetHashCode(), JALSATO_ACHIVEMENT_NAME_8.Replace("-", string.Empty));
                achievement_dict.Add(achivementData.ScoreTwo.GetHashCode(), JALSATO_ACHIVEMENT_NAME_9.Replace("-", string.Empty));
                achievement_dict.Add(achivementData.ScoreThree.GetHashCode(), JALSATO_ACHIVEMENT_NAME_10.Replace("-", string.Empty));
                achievement_dict.Add(achivementData.LoseBattle.GetHashCode(), JALSATO_ACHIVEMENT_NAME_11.Replace("-", string.Empty));
                
                leaderboards_dict.Add(leaderboardsData.BesttimeBlackmask.GetHashCode(), JALSATO_LEADERBOARDS_NAME_1.Replace("-", string.Empty));
            }
        }


        #region Login module
//******************************************************************
        public void login()
        {
            // Activate makes Play Games the platform behind Social before authentication starts.
            GooglePlayGames.PlayGamesPlatform.Activate();

            // Asks Unity's Game Center platform to show its own banner whenever an achievement
            // completes.
            UnityEngine.SocialPlatforms.GameCenter.GameCenterPlatform.ShowDefaultAchievementCompletionBanner(true);
            
            // The result goes to _loginCallBack, which discards it, so other code learns of
            // success only through Social.localUser.authenticated.
            Social.localUser.Authenticate(_loginCallBack);
        }

        private void _loginCallBack(bool status)
        {
        }

//******************************************************************
        #endregion

        #region user Achivements
//******************************************************************

        /*
         * 実績レフレッシュ
         */
        private void AchivementsRefresh()
        {
            // Enum.GetValues lists the members in ascending value order, so checks run from
            // ChangeName upward; ChangeSkillName is skipped and is never reported here.
            achivementData[] values = System.Enum.GetValues(typeof(achivementData)) as achivementData[];

            foreach (achivementData _achivementData in values)
            {
                switch (_achivementData)
                {
                    case achivementData.ChangeSkillName:
                        continue;
                    default:
                        break;
                }

                // Each call overwrites reportId and reportType before _report reads them, so these
                // reports must run one after another and never interleave.
                reportProgress(_achivementData);
            }
        }

        /*
         * リーダーボードレフレッシュ
         */
        private void LeaderboardRefresh()
        {
            leaderboardsData[] values = System.Enum.GetValues(typeof(leaderboardsData)) as leaderboardsData[];

            foreach (leaderboardsData _leaderboardData in values)
            {
                // Every leaderboard is re-sent with the current value from its checker class.
                reportScore(_leaderboardData);
            }
        }

        /*
         * 実績の表示
         * 
         * 実績一覧
         */
        public void showAchivements()
        {
            if (Social.localUser.authenticated)
            {
                // Refreshing first sends any newly met achievements and current scores before the
                // UI opens.
                AchivementsRefresh();
                LeaderboardRefresh();
                Social.ShowAchievementsUI();
            }
            else
            {
                // When not signed in, this call only starts login and opens no UI, so the user has
                // to ask again after authentication.
                login();
            }
        }

        /*
         * リーダーボードの表示
         * 
         * リーダーボード一覧
         */
        public void showLeaderboard()
        {
            if (Social.localUser.authenticated)
            {
                LeaderboardRefresh();
                AchivementsRefresh();
                Social.ShowLeaderboardUI();
            }
            else
            {
                login();
            }
        }

        /*
         * 進捗状況の報告
         * 
         * return
         * レポート結果
         */
        public bool reportProgress(int id)
        {
            // Accepts a raw id, which must equal an achivementData value; any other id makes
            // _progress set reportStatus to false.
            reportId = id;
            reportType = ACHIVEMENT_NAME;
            return _report();
        }
        public bool reportProgress(achivementData aData)
        {
            reportId = aData.GetHashCode();
            reportType = ACHIVEMENT_NAME;
            return _report();
        }

        public bool reportScore(leaderboardsData lData)
        {
            reportId = lData.GetHashCode();
            reportType = LEADERBOARDS_NAME;
            return _report();
        }

        /// <summary>
        /// Returns false and changes nothing when not signed in; otherwise it returns reportStatus
        /// as it stands right after the report call, which is the value last written by a callback
        /// or a not-found branch. An unknown reportType falls back to achievement handling.
        /// </summary>
        private bool _report()
        {
            if (Social.localUser.authenticated)
            {
                switch (reportType)
                {
                    case ACHIVEMENT_NAME:
                        _progress();
                        return reportStatus;

                    case LEADERBOARDS_NAME:
                        _score();
                        return reportStatus;

                    default:
                        _progress();
                        return reportStatus;
                }

            }
            else
            {
                return false;
            }

        }

        private void _progress()
        {
            Game.Systems.Achivement.IAchivement classInterface = null;

            // An id with no checker class sets reportStatus to false and reports nothing.
            if (class_dict.ContainsKey(reportId))
            {
                classInterface = GoogleObject.GetComponent(System.Type.GetType(CLASS_NAME + class_dict[reportId])) as Game.Systems.Achivement.IAchivement;
            }
            else
            {
                reportStatus = false;
                return;
            }

            // Only a passing check is reported, and 100.0 marks the achievement fully complete; a
            // failing check sends nothing and keeps the previous reportStatus.
            if (classInterface.exec())
            {
                Social.ReportProgress(achievement_dict[reportId], 100.0, _progressCallBack);
            }
        }

        private void _progressCallBack(bool status)
        {
            reportStatus = status;
        }

        private void _score()
        {
            Game.Systems.Leaderboards.ILeaderboards classInterface = null;

            if (class_leader_dict.ContainsKey(reportId))
            {
                classInterface = GoogleObject.GetComponent(System.Type.GetType(CLASS_LEADER_NAME + class_leader_dict[reportId])) as Game.Systems.Leaderboards.ILeaderboards;
            }
            else
            {
                reportStatus = false;
                return;
            }
            
            // exec returns the long value to post, e.g. Blackmask's record scaled by 1000, sent
            // under the leaderboard ID stored for the same key.
            Social.ReportScore(classInterface.exec(), leaderboards_dict[reportId], _scoreCallBack);
        }

        private void _scoreCallBack(bool status)
        {
            reportStatus = status;
        }

//******************************************************************
        #endregion

    }
}
