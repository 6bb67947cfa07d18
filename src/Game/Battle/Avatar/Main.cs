/*
 * Builds a player's avatar at runtime: a child object that draws the equipped item sprite, and a
 * second child that holds stat-bonus components, with item and parameter classes picked by
 * reflection from enum names. Awake creates the avatar child and then reads the character and
 * equipped avatar, from save data in single play or from PlayerMulti status otherwise. Setup fills
 * class_dict, attaches the one matching item component, draws the normal motion and then builds
 * the parameter child. change later swaps motion sprites and sets itself up if needed; getParam
 * reads a stat bonus and needs the parameter child to exist first.
 */
using Game.Battle.Wrestlers;
using System.ComponentModel;
using System.Collections.Generic;
using UnityEngine;

namespace Game.Battle.Avatar
{
    public class Main : MonoBehaviour
    {
        /// <summary>
        /// Joined with a class_dict value such as "Muttan." plus an AvatarState.Param member name,
        /// this must name a class in Items.Muttan, because Type.GetType(string) returns null when
        /// nothing matches.
        /// </summary>
        private const string CLASS_NAME = "Game.Battle.Avatar.Items.";
        /// <summary>
        /// For example, this plus "Muttan.Fever" resolves to the Fever class in Params.Muttan.
        /// </summary>
        private const string CLASS_PARAM_NAME = "Game.Battle.Avatar.Params.";

        /// <summary>
        /// change(int, int) finds a player's avatar child by this name, so the name set in Awake
        /// must stay the same.
        /// </summary>
        private const string GAMEOBJECT_NAME = "AvatarObject";
        private const string GAMEOBJECT_PARAM_NAME = "AvatarParamObject";

        private GameObject AvatarObj;
        private GameObject AvatarParamObj;

        /// <summary>
        /// Holds an entry for every member of the current character's avatar enum, keyed by its int
        /// value, and not only the equipped one.
        /// </summary>
        private Dictionary<int, string> class_dict = new Dictionary<int, string>();
        /// <summary>
        /// Keyed by AvatarParamClass value, for example 0 → "Muttan.Fever".
        /// </summary>
        private Dictionary<int, string> class_param_dict = new Dictionary<int, string>();

        private Config.Character _chara; // ユーザーゲームセーブから取得
        /// <summary>
        /// Once this is true, the public change overloads skip setup; running _classSetting twice
        /// would throw on duplicate dictionary keys.
        /// </summary>
        private bool avatar_init_class_flag; // 途中でのAvatarクラス付与フラグ

        private string equip_name = string.Empty;

        /// <summary>
        /// Used by getParam only in multi play, and stays 0 until InitAvatarId sets it.
        /// </summary>
        private int MultiPlayAvatarId;

        public Main()
        {
        }

        /// <summary>
        /// The avatar child must exist before either init path runs, because _classAdd and _change
        /// both work on it.
        /// </summary>
        public void Awake()
        {
            // AvatarObj初期化.
            AvatarObj = new GameObject();
            AvatarObj.name = GAMEOBJECT_NAME;

            AvatarObj.transform.SetParent(this.gameObject.transform);
            // Item setting methods look up the SpriteRenderer on the object they are given, so the
            // child needs one before any sprite is drawn.
            SpriteRenderer sr = AvatarObj.AddComponent<SpriteRenderer>();
            sr.sortingOrder = 0;
            AvatarObj.transform.localPosition = new Vector3(0, 0, 0.001f);
            AvatarObj.transform.localScale = new Vector3(1, 1, 1);

            if (GlobalState.Instance.PlayMode == GlobalState.SINGLE_PLAY)
            { // シングルプレイ
                SinglePlayAvatarClassInit();
            }
            else
            { // 2P
                MultiPlayAvatarClassInit();
            }
        }

        /// <summary>
        /// シングルプレイ用初期化
        /// </summary>
        private void SinglePlayAvatarClassInit()
        {
            // キャラクターIDからクラス動的生成
            _chara = (Config.Character)(SaveData.Progress.SelectedCharacterID);

            // Order matters: _classSetting fills class_dict, _classAdd attaches the equipped class
            // found there, and _change reads both. Other characters skip the item but still reach
            // _initAvatarParam, where _classParamSetting throws InvalidEnumArgumentException.
            switch (_chara)
            {
                case Config.Character.Muttan:
                    // The same saved int is cast to BubuParam in the BuBu case; the member name
                    // becomes equip_name, such as "Muttan." plus that name.
                    AvatarState.Param par = (AvatarState.Param)(SaveData.Progress.SelectedEquipAvatar);
                    equip_name = Config.Character.Muttan.ToString() + "." + par.ToString();
                    _classSetting();
                    _classAdd();
                    _change(AvatarObj, (AvatarState.Param)(SaveData.Progress.SelectedEquipAvatar), Game.Battle.Avatar.Items.Const.MotionParam.normal);
                    break;
                case Config.Character.BuBu:
                    AvatarState.BubuParam bubupar = (AvatarState.BubuParam)(SaveData.Progress.SelectedEquipAvatar);
                    equip_name = Config.Character.BuBu.ToString() + "." + bubupar.ToString();
                    _classSetting();
                    _classAdd();
                    _change(AvatarObj, (AvatarState.BubuParam)(SaveData.Progress.SelectedEquipAvatar), Game.Battle.Avatar.Items.Const.MotionParam.normal);
                    break;
                default:
                    //処理なし
                    break;
            }
            avatar_init_class_flag = true;

            _initAvatarParam();
        }

        /// <summary>
        /// マルチプレイ用初期化
        /// </summary>
        private void MultiPlayAvatarClassInit()
        {
            var p = this.gameObject.GetComponent<PlayerMulti>();
            // Without PlayerMulti nothing is set up, so the flag stays false and the first change
            // call performs the setup instead.
            if(p != null)
            {
                _chara = (Config.Character)(this.gameObject.GetComponent<PlayerMulti>().status.characterId);

                switch (_chara)
                {
                    case Config.Character.Muttan:
                        // The avatar comes from this player's status and not from save data, so
                        // each player object can show its own item.
                        AvatarState.Param par = (AvatarState.Param)(this.gameObject.GetComponent<PlayerMulti>().status.avator);

                        equip_name = Config.Character.Muttan.ToString() + "." + par.ToString();
                        _classSetting();
                        _classAdd();
                        _change(AvatarObj, par, Items.Const.MotionParam.normal);
                        break;
                    case Config.Character.BuBu:
                        AvatarState.BubuParam bubupar = (AvatarState.BubuParam)(this.gameObject.GetComponent<PlayerMulti>().status.avator);

                        equip_name = Config.Character.BuBu.ToString() + "." + bubupar.ToString();
                        _classSetting();
                        _classAdd();
                        _change(AvatarObj, bubupar, Items.Const.MotionParam.normal);
                        break;
                    default:
                        //処理なし
                        break;
                }
                avatar_init_class_flag = true;

                _initAvatarParam();
            }
        }

        /// <summary>
        /// マルチプレイ用AvatarID初期化
        /// </summary>
        public void InitAvatarId(int avatarId)
        {
            // Outside multi play the call is ignored, and getParam keeps using the id each
            // parameter component read in its Awake.
            if (GlobalState.Instance.PlayMode == GlobalState.MULTI_PLAY)
            { // 2P
                MultiPlayAvatarId = avatarId;
            }
        }

        /// <summary>
        /// マルチプレイ用AvatarID取得
        /// </summary>
        public int getMultiPlayAvatarId()
        {
            return MultiPlayAvatarId;
        }

        /// <summary>
        /// Avatarパラメータ初期化
        /// </summary>
        private void _initAvatarParam()
        {
            AvatarParamObj = new GameObject();
            AvatarParamObj.name = GAMEOBJECT_PARAM_NAME;

            AvatarParamObj.transform.SetParent(this.gameObject.transform);
            // _classParamSetting must fill class_param_dict before _classParamAdd attaches one
            // component per entry; each component's Awake then reads the saved equipped avatar.
            _classParamSetting();
            _classParamAdd();
        }

        /// <summary>
        /// クラス初期化
        /// </summary>
        private void _classSetting()
        {
            string classname = string.Empty;

            // Builds the whole lookup for the character, but only the entry that matches
            // equip_name is attached later.
            switch (_chara)
            {
                case Config.Character.Muttan:
                    AvatarState.Param[] avatar_enum = System.Enum.GetValues(typeof(AvatarState.Param)) as AvatarState.Param[];
                    foreach (AvatarState.Param ap in avatar_enum)
                    {
                        classname = Config.Character.Muttan.ToString() + "." + ap.ToString();
                        class_dict.Add((int)ap, classname);
                    }
                    break;
                case Config.Character.BuBu:
                    AvatarState.BubuParam[] bubu_avatar_enum = System.Enum.GetValues(typeof(AvatarState.BubuParam)) as AvatarState.BubuParam[];
                    foreach (AvatarState.BubuParam ap in bubu_avatar_enum)
                    {
                        classname = Config.Character.BuBu.ToString() + "." + ap.ToString();
                        class_dict.Add((int)ap, classname);
                    }
                    break;
                default:
                    throw new InvalidEnumArgumentException("Invalid character ID: " + _chara);
            }
        }

        /// <summary>
        /// クラスパラメータ初期化
        /// </summary>
        private void _classParamSetting()
        {
            string classname = string.Empty;
            switch (_chara)
            {
                // Both characters share the AvatarParamClass list and only the prefix differs:
                // BuBu with Hp gives 1 → "BuBu.Hp", which resolves to Params.BuBu.Hp.
                case Config.Character.Muttan:
                case Config.Character.BuBu:
                    AvatarParamClass[] avatar_enum = System.Enum.GetValues(typeof(AvatarParamClass)) as AvatarParamClass[];
                    foreach (AvatarParamClass ap in avatar_enum)
                    {
                        classname = _chara.ToString() + "." + ap.ToString();
                        class_param_dict.Add((int)ap, classname);
                    }
                    break;
                default:
                    throw new InvalidEnumArgumentException("Invalid character ID: " + _chara);
            }
        }

        /// <summary>
        /// Avatarクラスを付与する
        /// </summary>
        private void _classAdd()
        {
            foreach (KeyValuePair<int, string> dic in class_dict)
            {
                // Only the entry equal to equip_name is attached, so the avatar child carries a
                // single item component.
                if (dic.Value == equip_name)
                {
                    AvatarObj.AddComponent(System.Type.GetType(CLASS_NAME + dic.Value));
                }
            }
        }

        /// <summary>
        /// Avatarパラメータクラスを付与する
        /// </summary>
        private void _classParamAdd()
        {
            foreach (KeyValuePair<int, string> dic in class_param_dict)
            {
                AvatarParamObj.AddComponent(System.Type.GetType(CLASS_PARAM_NAME + dic.Value));
            }
        }

        /// <summary>
        /// Multi-play entry that takes raw ids. It reads the character from the target player's
        /// PlayerMulti, finds that player's avatar child and casts the ids to that character's
        /// enums. In single play it does nothing.
        /// </summary>
        public void change(GameObject go, int avatarId, int motionId)
        {
            if (GlobalState.Instance.PlayMode == GlobalState.MULTI_PLAY)
            { // 2P
                Config.Character chara = (Config.Character)go.GetComponent<PlayerMulti>().status.characterId;
                GameObject goAvatar = go.transform.FindChild(GAMEOBJECT_NAME).gameObject;

                switch (chara)
                {
                    case Config.Character.Muttan:
                        // motionId 5 casts to MotionParam.attack, because the enum starts at
                        // normal = 1.
                        change(goAvatar, (AvatarState.Param)avatarId, (Items.Const.MotionParam)motionId);
                        break;
                    case Config.Character.BuBu:
                        change(goAvatar, (AvatarState.BubuParam)avatarId, (Items.Const.MotionParam)motionId);
                        break;
                    default:
                        //処理なし
                        break;
                }
            }
        }

        /// <summary>
        /// 装着アバター交換
        /// </summary>
        /// <param name="go">オブジェクト</param>
        /// <param name="ap">装着中のアバター</param>
        /// <param name="mp">モーション情報</param>
        public void change(GameObject go, AvatarState.Param ap, Items.Const.MotionParam mp)
        {
            // Deferred setup for calls that arrive before any init path ran: it fixes the
            // character as Muttan and builds both dictionaries and both children from ap.
            if (!avatar_init_class_flag)
            {
                _chara = Config.Character.Muttan;
                equip_name = Config.Character.Muttan.ToString() + "." + ap.ToString();
                _classSetting();
                _classAdd();
                _initAvatarParam();
                avatar_init_class_flag = true;
            }
            _change(go, ap, mp);
        }

        /// <summary>
        /// 装着アバター交換
        /// </summary>
        /// <param name="go">オブジェクト</param>
        /// <param name="bap">装着中のアバター</param>
        /// <param name="mp">モーション情報</param>
        public void change(GameObject go, AvatarState.BubuParam bap, Items.Const.MotionParam mp)
        {
            if (!avatar_init_class_flag)
            {
                _chara = Config.Character.BuBu;
                equip_name = Config.Character.BuBu.ToString() + "." + bap.ToString();
                _classSetting();
                _classAdd();
                _initAvatarParam();
                avatar_init_class_flag = true;
            }
            _change(go, bap, mp);
        }

        private void _change(GameObject go, AvatarState.Param ap, Items.Const.MotionParam mp)
        {
            // Avatar指定
            Items.IItem item = null;
            // The item type is resolved from class_dict and fetched from go; if go lacks that
            // component, item is null and the call below throws NullReferenceException.
            item = go.GetComponent(System.Type.GetType(CLASS_NAME + class_dict[(int)ap])) as Items.IItem;

            // Most items switch the SpriteRenderer sprite to the one named for mp, while None
            // hides the renderer.
            item.setting(go, mp);
        }

        private void _change(GameObject go, AvatarState.BubuParam bap, Items.Const.MotionParam mp)
        {
            // Avatar指定
            Items.IItem item = null;
            // BubuParam ints index the same class_dict, which holds only the initialised
            // character's entries.
            item = go.GetComponent(System.Type.GetType(CLASS_NAME + class_dict[(int)bap])) as Items.IItem;

            item.setting(go, mp);
        }

        /// <summary>
        /// パラメータを取得する(Auraで使用する)
        /// </summary>
        public float getParam(AvatarParamClass ap)
        {
            return _getParam(ap);
        }

        private float _getParam(AvatarParamClass ap)
        {
            Params.IParams item = null;
            // ap 2 (Attack) gives "Muttan.Attack" or "BuBu.Attack"; AvatarParamObj must already
            // exist.
            item = AvatarParamObj.GetComponent(System.Type.GetType(CLASS_PARAM_NAME + class_param_dict[(int)ap])) as Params.IParams;
            // Multi play passes the id from InitAvatarId, while single play uses the id the
            // component read from save data.
            if(GlobalState.Instance.PlayMode == GlobalState.MULTI_PLAY)
                return item.getting(MultiPlayAvatarId);
            return item.getting();
        }

        /// <summary>
        /// Declaration order sets the keys Fever 0, Hp 1, Attack 2 and Jump 3, and the member names
        /// must match the parameter class names.
        /// </summary>
        public enum AvatarParamClass
        {
            Fever,
            Hp,
            Attack,
            Jump,
        }
    }
}
