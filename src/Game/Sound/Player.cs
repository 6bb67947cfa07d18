/*
 * Keeps a table from sound keys to resource paths and plays sound effects through one AudioSource
 * on a lazily created object that persists across scene loads. The constructor fills the table,
 * the static Instance getter builds the SoundPlayer object on first use, and playSE looks up a
 * key, loads its clip from Resources the first time and caches it. The clip is then either fired
 * as an overlapping one-shot or assigned to the source for optionally looping playback, which
 * stopSE clears. Unknown keys make playSE return false without playing anything.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Game.Sound
{
    /// <summary>
    /// One static AudioSource serves all sounds, so one-shots can overlap freely while clip-based
    /// playback is limited to one sound at a time.
    /// </summary>
    public class Player : MonoBehaviour
    {
        //引張音SE
        public const string STRECH_SOUND_NAME = "strech";
        /// <summary>
        /// Each constant is a dictionary key rather than a file path; Manager passes the same text
        /// as string literals, so changing a value here without matching those calls makes them
        /// silently play nothing.
        /// </summary>
        public const string STRECH_SOUND_ROPE_RELEASE_NAME = "rope_release";
        public const string PLAYER_JUMP_SOUND_NAME = "player_jump";
        //攻撃音
        public const string PLAYER_ATTACK_SOUND_NAME = "player_attack";
        public const string ENEMY_ATTACK_SOUND_NAME = "enemy_attack";
        public const string SPECIAL_ATTACK_SOUND_NAME = "speical_attack";
        //チアSE
        public const string SPECIAL_CHEERS_SOUND_NAME_1 = "special_cheers1";
        public const string SPECIAL_CHEERS_SOUND_NAME_2 = "special_cheers2";
        public const string CHEERS_LOOP_SOUND = "animal_se_cheers_loop";
        public const string CHEERS_SPECIAL_SOUND = "animal_se_cheers_Special";
        public const string BATTLE_START_SOUND_NAME_1 = "battle_start_sound1";
        public const string BATTLE_START_SOUND_NAME_2 = "battle_start_sound2";
        public const string BATTLE_START_SOUND_NAME_3 = "animal_me_start03";
        public const string PLAYER_SPEED_UP_SOUND_NAME = "player_speed_up";
        public const string TAP_SOUND_NAME_1 = "tap_sound_name1";
        public const string TAP_SOUND_NAME_2 = "tap_sound_name2";
        //リザルトSE
        public const string BATTLE_WIN_SOUND = "animal_me_win";
        public const string BATTLE_WIN_SOUND_1 = "battle_win1";
        public const string BATTLE_WIN_SOUND_2 = "battle_win2";
        public const string BATTLE_BOO_LOOP_SOUND = "animal_se_boo_loop";
        public const string BATTLE_BOO_SOUND_1 = "battle_boo1";
        public const string BATTLE_BOO_SOUND_2 = "battle_boo2";
        public const string BATTLE_LOSE_SOUND = "animal_me_lose";
        //敵チャージ
        public const string ENEMY_CHARGE_SOUND_1 = "enemy_charge_sound1";
        //ランクアップ
        public const string PLAYER_RANK_UP_SOUND_1 = "player_rank_up_sound1";
        public const string PLAYER_RANK_UP_SOUND_2 = "player_rank_up_sound2";

        public const string ITEM_GET_SOUND_1 = "item_get_sound1";
        public const string ITEM_GET_SOUND_2 = "item_get_sound2";
        public const string ITEM_GET_SOUND_3 = "item_get_sound3";
        public const string ITEM_GET_SOUND_4 = "item_get_sound4";
        public const string ITEM_GET_SOUND_5 = "item_get_sound5";

        public const string PLAYER_HP_UP_SOUND_1 = "player_hp_up_sound1";

        public const string ROPE_BOUND_SOUND = "animal_se_bound05";
        public const string ROPE_BOUND_SOUND_1 = "rope_bound_sound1";
        public const string ROPE_BOUND_SOUND_2 = "rope_bound_sound2";
        public const string ROPE_BOUND_SOUND_3 = "rope_bound_sound3";

        public const string TRANSITION_SOUND_1 = "transition_sound1";
        public const string TRANSITION_SOUND_2 = "transition_sound2";
        public const string TRANSITION_SOUND_3 = "transition_sound3";

        public const string VS_SOUND_1 = "vs_sound1";
        public const string VS_SOUND_2 = "vs_sound2";

        public const string CANCEL_SOUND_1 = "cancel_sound1";
        public const string CANCEL_SOUND_2 = "cancel_sound2";

        public const string JUMP_SOUND_1 = "jump_sound1";
        public const string JUMP_SOUND_2 = "jump_sound2";

        public const string GONG_SOUND_1 = "gong_sound1";
        public const string GONG_SOUND_2 = "gong_sound2";
        public const string GONG_SOUND_3 = "gong_sound3";

        public const string POWER_DOWN_SOUND_1 = "power_down_sound1";

        public const string EXPLODE_SOUND_1 = "animal_se_explode01";
        public const string EXPLODE_SOUND_2 = "animal_se_explode02";
        public const string BIG_SOUND = "animal_se_big";
        public const string SMALL_SOUND = "animal_se_small";
        public const string CHEERS_ITEM_THROW_SOUND = "animal_se_whistle";
        public const string ITEM_THROW_SOUND = "animal_se_item";
        public const string COIN_SOUND_1 = "animal_se_coin01";
        public const string COIN_SOUND_2 = "animal_se_coin02";
        public const string CUTIN_SOUND = "animal_se_cutin";


        //プレイヤー
        public const string PLAYER_VOICE_DAMAGE_SOUND_1   = "player_voice_damage_sound1";
        public const string PLAYER_VOICE_SPECIAL_SOUND_1  = "player_voice_special_sound1";
        //ハム
        public const string ENEMY_HAMU_VOICE_DAMAGE_SOUND_1   = "enemy_hamu_voice_damage_sound1";
        public const string ENEMY_HAMU_VOICE_SPECIAL_SOUND_1  = "enemy_hamu_voice_special_sound1";
        //くま
        public const string ENEMY_KUMA_VOICE_DAMAGE_SOUND_1   = "enemy_kuma_voice_damage_sound1";
        public const string ENEMY_KUMA_VOICE_SPECIAL_SOUND_1  = "enemy_kuma_voice_special_sound1";
        //亀
        public const string ENEMY_TURTLE_VOICE_DAMAGE_SOUND_1   = "animal_voice_kame_M_12_hit";
        public const string ENEMY_TURTLE_VOICE_SPECIAL_SOUND_2  = "animal_voice_kame_M_11_attack";
        //フクロウ
        public const string ENEMY_OWL_VOICE_DAMAGE_SOUND_1   = "animal_voice_owl_T_04_hit";
        public const string ENEMY_OWL_VOICE_SPECIAL_SOUND_2  = "animal_voice_owl_M_11_attack";
        //ブブ
        public const string BUBU_VOICE_DAMAGE_SOUND_1   = "animal_voice_usagi_O_03_hit";
        public const string BUBU_VOICE_SPECIAL_SOUND_2  = "animal_voice_usagi_O_05_attack";



        /// <summary>
        /// Assigned only inside the Instance getter, which is what lets the getter's lazy creation
        /// run just once per live object.
        /// </summary>
        private static Player _Instance;
        /// <summary>
        /// Maps each key to its resource path and cached clip; it is filled per instance by the
        /// constructor, while the AudioSource it plays through is static.
        /// </summary>
        private Dictionary<string, AudioClipInfo> audioClips = new Dictionary<string, AudioClipInfo>();

        /// <summary>
        /// Unity runs this constructor when AddComponent creates the component, so the table is
        /// ready before any playSE call; Dictionary.Add throws ArgumentException on a repeated key,
        /// so every key added below must be unique.
        /// </summary>
        public Player()
        {
            //SEを追加
            audioClips.Add(STRECH_SOUND_NAME , new AudioClipInfo("Sound/animal_se_rope01_04", STRECH_SOUND_NAME));
            audioClips.Add(STRECH_SOUND_ROPE_RELEASE_NAME, new AudioClipInfo("Sound/animal_se_rope02_03", STRECH_SOUND_ROPE_RELEASE_NAME));

            audioClips.Add(PLAYER_JUMP_SOUND_NAME, new AudioClipInfo("Sound/animal_se_jump01", PLAYER_JUMP_SOUND_NAME));

            audioClips.Add(PLAYER_ATTACK_SOUND_NAME, new AudioClipInfo("Sound/animal_se_hit02_02", PLAYER_ATTACK_SOUND_NAME));

            audioClips.Add(ENEMY_ATTACK_SOUND_NAME, new AudioClipInfo("Sound/animal_se_hit02_03", ENEMY_ATTACK_SOUND_NAME));
            audioClips.Add(SPECIAL_ATTACK_SOUND_NAME, new AudioClipInfo("Sound/animal_se_hit03_01", SPECIAL_ATTACK_SOUND_NAME));

            audioClips.Add(SPECIAL_CHEERS_SOUND_NAME_1, new AudioClipInfo("Sound/animal_se_cheers01", SPECIAL_CHEERS_SOUND_NAME_1));
            audioClips.Add(SPECIAL_CHEERS_SOUND_NAME_2, new AudioClipInfo("Sound/animal_se_cheers02", SPECIAL_CHEERS_SOUND_NAME_2));
            audioClips.Add(CHEERS_LOOP_SOUND, new AudioClipInfo("Sound/animal_se_cheers_loop", CHEERS_LOOP_SOUND));
            audioClips.Add(CHEERS_SPECIAL_SOUND, new AudioClipInfo("Sound/animal_se_cheers_Special", CHEERS_SPECIAL_SOUND));

            audioClips.Add(BATTLE_START_SOUND_NAME_1, new AudioClipInfo("Sound/animal_me_start01", BATTLE_START_SOUND_NAME_1));
            audioClips.Add(BATTLE_START_SOUND_NAME_2, new AudioClipInfo("Sound/animal_me_start02", BATTLE_START_SOUND_NAME_2));
            audioClips.Add(BATTLE_START_SOUND_NAME_3, new AudioClipInfo("Sound/animal_me_start03", BATTLE_START_SOUND_NAME_3));

            // player_speed_up and item_get_sound4 are separate keys that load the same resource
            // path; each entry caches its own clip reference.
            audioClips.Add(PLAYER_SPEED_UP_SOUND_NAME, new AudioClipInfo("Sound/animal_se_powerup04", PLAYER_SPEED_UP_SOUND_NAME));

            audioClips.Add(TAP_SOUND_NAME_1, new AudioClipInfo("Sound/animal_se_tap01", TAP_SOUND_NAME_1));
            audioClips.Add(TAP_SOUND_NAME_2, new AudioClipInfo("Sound/animal_se_tap02", TAP_SOUND_NAME_2));


            //リザルトSE
            audioClips.Add(BATTLE_WIN_SOUND, new AudioClipInfo("Sound/animal_me_win", BATTLE_WIN_SOUND));
            audioClips.Add(BATTLE_WIN_SOUND_1, new AudioClipInfo("Sound/animal_me_win01", BATTLE_WIN_SOUND_1));
            audioClips.Add(BATTLE_WIN_SOUND_2, new AudioClipInfo("Sound/animal_se_win02", BATTLE_WIN_SOUND_2));
            audioClips.Add(BATTLE_BOO_LOOP_SOUND, new AudioClipInfo("Sound/animal_se_boo_loop", BATTLE_BOO_LOOP_SOUND));
            audioClips.Add(BATTLE_LOSE_SOUND, new AudioClipInfo("Sound/animal_me_lose", BATTLE_LOSE_SOUND));
            audioClips.Add(BATTLE_BOO_SOUND_1, new AudioClipInfo("Sound/animal_se_boo01", BATTLE_BOO_SOUND_1));
            audioClips.Add(BATTLE_BOO_SOUND_2, new AudioClipInfo("Sound/animal_se_boo02", BATTLE_BOO_SOUND_2));

            //敵チャージ
            audioClips.Add(ENEMY_CHARGE_SOUND_1, new AudioClipInfo("Sound/animal_se_enemycharge01", ENEMY_CHARGE_SOUND_1));

            //ランクアップ
            audioClips.Add(PLAYER_RANK_UP_SOUND_1, new AudioClipInfo("Sound/animal_se_rankup01", PLAYER_RANK_UP_SOUND_1));
            // Both rank-up keys point at the same resource path, so flags 1 and 2 of
            // Manager.playerRankUpSound play the same audio.
            audioClips.Add(PLAYER_RANK_UP_SOUND_2, new AudioClipInfo("Sound/animal_se_rankup01", PLAYER_RANK_UP_SOUND_2));

            //アイテム取得音
            audioClips.Add(ITEM_GET_SOUND_1, new AudioClipInfo("Sound/animal_se_powerup01", ITEM_GET_SOUND_1));
            audioClips.Add(ITEM_GET_SOUND_2, new AudioClipInfo("Sound/animal_se_powerup02", ITEM_GET_SOUND_2));
            audioClips.Add(ITEM_GET_SOUND_3, new AudioClipInfo("Sound/animal_se_powerup03", ITEM_GET_SOUND_3));
            audioClips.Add(ITEM_GET_SOUND_4, new AudioClipInfo("Sound/animal_se_powerup04", ITEM_GET_SOUND_4));
            audioClips.Add(ITEM_GET_SOUND_5, new AudioClipInfo("Sound/animal_se_powerup05", ITEM_GET_SOUND_5));
            audioClips.Add(PLAYER_HP_UP_SOUND_1, new AudioClipInfo("Sound/animal_se_hp01", PLAYER_HP_UP_SOUND_1));

            //ロープから飛んだ音
            audioClips.Add(ROPE_BOUND_SOUND, new AudioClipInfo("Sound/animal_se_bound05", ROPE_BOUND_SOUND));
            audioClips.Add(ROPE_BOUND_SOUND_1, new AudioClipInfo("Sound/animal_se_bound01", ROPE_BOUND_SOUND_1));
            audioClips.Add(ROPE_BOUND_SOUND_2, new AudioClipInfo("Sound/animal_se_bound02", ROPE_BOUND_SOUND_2));
            audioClips.Add(ROPE_BOUND_SOUND_3, new AudioClipInfo("Sound/animal_se_bound03", ROPE_BOUND_SOUND_3));

            //リザルトへの遷移
            audioClips.Add(TRANSITION_SOUND_1, new AudioClipInfo("Sound/animal_se_transition01", TRANSITION_SOUND_1));
            audioClips.Add(TRANSITION_SOUND_2, new AudioClipInfo("Sound/animal_se_transition02", TRANSITION_SOUND_2));
            audioClips.Add(TRANSITION_SOUND_3, new AudioClipInfo("Sound/animal_se_transition03", TRANSITION_SOUND_3));

            //マッチング
            audioClips.Add(VS_SOUND_1, new AudioClipInfo("Sound/animal_me_vs01", VS_SOUND_1));
            audioClips.Add(VS_SOUND_2, new AudioClipInfo("Sound/animal_me_vs02", VS_SOUND_2));

            //キャンセル
            audioClips.Add(CANCEL_SOUND_1, new AudioClipInfo("Sound/animal_se_cancel01", CANCEL_SOUND_1));
            audioClips.Add(CANCEL_SOUND_2, new AudioClipInfo("Sound/animal_se_cancel02", CANCEL_SOUND_2));

            //バネ
            audioClips.Add(JUMP_SOUND_1, new AudioClipInfo("Sound/animal_se_bossjump02", JUMP_SOUND_1));
            audioClips.Add(JUMP_SOUND_2, new AudioClipInfo("Sound/animal_se_bossjump03", JUMP_SOUND_2));

            //ゴング
            audioClips.Add(GONG_SOUND_1, new AudioClipInfo("Sound/animal_se_gong01", GONG_SOUND_1));
            audioClips.Add(GONG_SOUND_2, new AudioClipInfo("Sound/animal_se_gong02", GONG_SOUND_2));
            audioClips.Add(GONG_SOUND_3, new AudioClipInfo("Sound/animal_se_gong03", GONG_SOUND_3));
            //デバフ
            audioClips.Add(POWER_DOWN_SOUND_1, new AudioClipInfo("Sound/animal_se_powerdown01", POWER_DOWN_SOUND_1));
            //爆発音
            audioClips.Add(EXPLODE_SOUND_1, new AudioClipInfo("Sound/animal_se_explode01", EXPLODE_SOUND_1));
            audioClips.Add(EXPLODE_SOUND_2, new AudioClipInfo("Sound/animal_se_explode02", EXPLODE_SOUND_2));
            audioClips.Add(BIG_SOUND, new AudioClipInfo("Sound/animal_se_big", BIG_SOUND));
            audioClips.Add(SMALL_SOUND, new AudioClipInfo("Sound/animal_se_small", SMALL_SOUND));
            audioClips.Add(CHEERS_ITEM_THROW_SOUND, new AudioClipInfo("Sound/animal_se_whistle", CHEERS_ITEM_THROW_SOUND));

            audioClips.Add(COIN_SOUND_1, new AudioClipInfo("Sound/animal_se_coin01", COIN_SOUND_1));
            audioClips.Add(COIN_SOUND_2, new AudioClipInfo("Sound/animal_se_coin02", COIN_SOUND_2));
            audioClips.Add(ITEM_THROW_SOUND, new AudioClipInfo("Sound/animal_se_item", ITEM_THROW_SOUND));
            audioClips.Add(CUTIN_SOUND, new AudioClipInfo("Sound/animal_se_cutin", CUTIN_SOUND));


            //プレイヤー
            audioClips.Add(PLAYER_VOICE_DAMAGE_SOUND_1  , new AudioClipInfo("Sound/voice/20150129_01_Audio_animal_voice_actor_a_hamu05", PLAYER_VOICE_DAMAGE_SOUND_1));
            audioClips.Add(PLAYER_VOICE_SPECIAL_SOUND_1  , new AudioClipInfo("Sound/voice/20150129_02_Audio_animal_voice_actor_a_hamu09", PLAYER_VOICE_SPECIAL_SOUND_1));
            //はむ
            audioClips.Add(ENEMY_HAMU_VOICE_DAMAGE_SOUND_1  , new AudioClipInfo("Sound/voice/20150129_05_Audio_animal_voice_actor_b_hamu01", ENEMY_HAMU_VOICE_DAMAGE_SOUND_1));
            audioClips.Add(ENEMY_HAMU_VOICE_SPECIAL_SOUND_1  , new AudioClipInfo("Sound/voice/20150129_06_Audio_animal_voice_actor_b_hamu03", ENEMY_HAMU_VOICE_SPECIAL_SOUND_1));
            //くま
            audioClips.Add(ENEMY_KUMA_VOICE_DAMAGE_SOUND_1  , new AudioClipInfo("Sound/voice/20150129_03_Audio_animal_voice_actor_c_kuma02", ENEMY_KUMA_VOICE_DAMAGE_SOUND_1));
            audioClips.Add(ENEMY_KUMA_VOICE_SPECIAL_SOUND_1  , new AudioClipInfo("Sound/voice/20150129_04_Audio_animal_voice_actor_c_kuma08", ENEMY_KUMA_VOICE_SPECIAL_SOUND_1));
            //亀
            audioClips.Add(ENEMY_TURTLE_VOICE_DAMAGE_SOUND_1  , new AudioClipInfo("Sound/voice/animal_voice_kame_M_12_hit", ENEMY_TURTLE_VOICE_DAMAGE_SOUND_1));
            audioClips.Add(ENEMY_TURTLE_VOICE_SPECIAL_SOUND_2  , new AudioClipInfo("Sound/voice/animal_voice_kame_M_11_attack", ENEMY_TURTLE_VOICE_DAMAGE_SOUND_1));
            //フクロウ
            audioClips.Add(ENEMY_OWL_VOICE_DAMAGE_SOUND_1  , new AudioClipInfo("Sound/voice/animal_voice_owl_T_04_hit", ENEMY_OWL_VOICE_DAMAGE_SOUND_1));
            audioClips.Add(ENEMY_OWL_VOICE_SPECIAL_SOUND_2  , new AudioClipInfo("Sound/voice/animal_voice_owl_M_11_attack", ENEMY_OWL_VOICE_SPECIAL_SOUND_2));
            //ブブ
            audioClips.Add(BUBU_VOICE_DAMAGE_SOUND_1  , new AudioClipInfo("Sound/voice/animal_voice_usagi_O_03_hit", BUBU_VOICE_DAMAGE_SOUND_1));
            audioClips.Add(BUBU_VOICE_SPECIAL_SOUND_2  , new AudioClipInfo("Sound/voice/animal_voice_usagi_O_05_attack", BUBU_VOICE_SPECIAL_SOUND_2));

        }

        //再生用
        static private AudioSource audioSource = null;

        /// <summary>
        /// Lazily creates a GameObject named SoundPlayer carrying this component and one
        /// AudioSource, stores that source in the static field, and marks the object
        /// DontDestroyOnLoad so cached clips and any running loop survive scene loads. Later calls
        /// return the same component.
        /// </summary>
        public static Player Instance
        {
            get
            {
                // Unity overloads == so a destroyed component also compares equal to null; in that
                // case a new SoundPlayer is built and audioSource is replaced with the new one.
                if (_Instance == null)
                {
                    _Instance = new GameObject("SoundPlayer").AddComponent<Player>();
                    audioSource = _Instance.gameObject.AddComponent<AudioSource>();
                    DontDestroyOnLoad(_Instance.gameObject);
                }
                return _Instance;
            }
        }

        /// <summary>
        /// Returns false for an unknown key. Otherwise it loads the clip on first use and plays it
        /// with PlayOneShot, which leaves audioSource.clip untouched, so a loop started by the
        /// other overload keeps running underneath.
        /// </summary>
        public bool playSE(string seName)
        {
            // Callers in Manager ignore this return value, so a misspelled key is silent rather
            // than an error.
            if (!audioClips.ContainsKey(seName))
            {
                return false;
            }

            AudioClipInfo seInfo = audioClips[seName];

            if (seInfo.clip == null)
            {
                // AudioClipInfo is a class, so writing clip here updates the object held in the
                // dictionary and later calls for this key skip Resources.Load.
                seInfo.clip = (AudioClip)Resources.Load(seInfo.resourceName);
            }
            // audioSource is the static field set by the Instance getter; reaching playSE through
            // Instance is what guarantees it has been created.
            audioSource.PlayOneShot(seInfo.clip);
            return true;
        }
        /// <summary>
        /// Unlike the one-shot overload, this assigns the clip to the shared source and calls Play,
        /// so only one such sound exists at a time; loopflag false plays the clip once through that
        /// same slot.
        /// </summary>
        public bool playSE(string seName, bool loopflag)
        {
            if (!audioClips.ContainsKey(seName))
            {
                return false;
            }

            AudioClipInfo seInfo = audioClips[seName];

            if (seInfo.clip == null)
            {
                seInfo.clip = (AudioClip)Resources.Load(seInfo.resourceName);
            }
            // Assigning a new clip while another is playing switches the source over, and Play
            // below starts the new clip from its beginning.
            audioSource.clip = seInfo.clip;
            audioSource.loop = loopflag;
            audioSource.Play();
            return true;
        }
        //SEをストップ（ループ再生を消したい時に使う）
        public bool stopSE()
        {
            // Returns the source to its state before any clip-based call: stopped, not looping and
            // without a clip. The result is true on every call.
            audioSource.Stop();
            audioSource.loop = false;
            audioSource.clip = null;

            return true;
        }


        /// <summary>
        /// Holds a resource path and a clip that stays null until the first playSE for that key
        /// loads it.
        /// </summary>
        private class AudioClipInfo
        {
            public AudioClipInfo(string resourceName, string name)
            {
                this.resourceName = resourceName;
                this.name = name;
            }
            public string resourceName;
            public string name;
            /// <summary>
            /// Not set by the constructor; playSE fills it and never clears it, so a loaded clip
            /// stays referenced for the life of the SoundPlayer object.
            /// </summary>
            public AudioClip clip;
        }
    }
}
