/*
 * Static helpers for character and avatar images. They turn a character id, an avatar enum value
 * and frame numbers into Resources paths and sprite names, then load the sheet and pick one
 * sprite. Character portraits come from FindCharacterImageSprite, which throws when nothing
 * matches. Avatar overlays come from FindAvatarSprite, which returns null for the first enum
 * member. The other Find methods only fill in its character, either from the saved selection or
 * with a fixed one.
 */
using UnityEngine;

namespace Game
{
    public static class AvatarState
    {
        /// <summary>
        /// FindAvatarSprite uses a member's position in value order, not its value. Since values
        /// run 0 to 20 without gaps, Sunglasses (1) maps to "av01" and Crown (20) maps to "av20".
        /// </summary>
        public enum Param
        {
            None = 0,
            Sunglasses = 1,
            Afro = 2,
            Unicorn = 3,
            Championbelt = 4,
            Cape = 5,
            Bat = 6,
            Bandana = 7,
            Gasmask = 8,
            Skull = 9,
            Devilwings = 10,
            Angelwings = 11,
            Samurai = 12,
            Gentleman = 13,
            Tophat = 14,
            Piercings = 15,
            Sombrero = 16,
            Headphones = 17,
            Bazooka = 18,
            Tutu = 19,
            Crown = 20,
        }

        /// <summary>
        /// Same scheme for Bubu: Dinosaur (8) loads "Avatars/Bubu/av08", the same sheet the Bubu
        /// Dinosaur item loads.
        /// </summary>
        public enum BubuParam
        {
            None = 0,
            Bandhair = 1,
            Flowercrown = 2,
            Antenna = 3,
            Championbelt = 4,
            Feathercape = 5,
            Ironbar = 6,
            Earmuffs = 7,
            Dinosaur = 8,
            Ancientmask = 9,
            Devilwings = 10,
            Anglewings = 11,
            Ribbon = 12,
            Studs = 13,
            Chains = 14,
            Randomhat = 15,
            Shades = 16,
            Hockeymask = 17,
            Baton = 18,
            Tutu = 19,
            Crown = 20,
        }

        /// <summary>
        /// 装備アバターの説明文
        /// </summary>
        public static string avatarName(Param ap)
        {
            // Reads the text from the Language.Avatar component on the shared language object, so
            // that object must exist and carry the component.
            return Game.GlobalState.LanguageObject.GetComponent<Game.Language.Avatar>().getMessage(ap);
        }

        /// <summary>
        /// キャラクター画像を出力する
        /// </summary>
        public static Sprite FindCharacterImageSprite(int _characterID, int spriteNum, int number = 1)
        {
            Game.Config.Character characterId = (Game.Config.Character) _characterID;
            int folderNum;
            int characterNum;
            switch (characterId)
            {
                case Config.Character.Muttan:
                    folderNum = 01;
                    characterNum = 01;
                    break;
                case Config.Character.WildThunder:
                    folderNum = 01;
                    characterNum = 04;
                    break;
                case Config.Character.BallinFuzz:
                    folderNum = 01;
                    characterNum = 03;
                    break;
                case Config.Character.SmallWonder:
                    folderNum = 01;
                    characterNum = 02;
                    break;
                case Config.Character.Kuma:
                    folderNum = 02;
                    characterNum = 01;
                    break;
                case Config.Character.CrazyFoot:
                    folderNum = 02;
                    characterNum = 02;
                    break;
                case Config.Character.BlackMask:
                    folderNum = 02;
                    characterNum = 03;
                    break;
                case Config.Character.SilverTurtle:
                    folderNum = 03;
                    characterNum = 01;
                    break;
                case Config.Character.Owl1:
                    folderNum = 04;
                    characterNum = 01;
                    break;
                case Config.Character.Owl2:
                    folderNum = 04;
                    characterNum = 02;
                    break;
                case Config.Character.BuBu:
                    folderNum = 05;
                    characterNum = 01;
                    break;
                default:
                    throw new System.ArgumentOutOfRangeException("characterId",
                                                         "Character not found: " + characterId);
            }

            // Both numbers are padded to two digits, so Kuma gives "Characters/chara0201".
            string spritePath = "Characters/chara" + folderNum.ToString("00") + characterNum.ToString("00");

            // Only Muttan and BuBu add spriteNum as a third pair of digits; for example, Muttan
            // with spriteNum 3 loads "Characters/chara010103". For every other character spriteNum
            // is ignored.
            if (characterId == Config.Character.Muttan) spritePath += spriteNum.ToString("D2");
            else if (characterId == Config.Character.BuBu) spritePath += spriteNum.ToString("D2");

            // With the default number 1, Kuma's sprite is named "chara_02_01_01": folder, then
            // number, then character.
            string spriteName = "chara_" + folderNum.ToString("00") + "_" + number.ToString("00") + "_" + characterNum.ToString("00");

            Sprite[] sprites = Resources.LoadAll<Sprite>(spritePath);

            foreach(Sprite s in sprites){
                if(s.name == spriteName)
                {
                    return s;
                }
            }
            // Reached when the loaded sheet is empty or holds no sprite with that name.
            throw new System.ArgumentOutOfRangeException("characterId",
                                                         "Character not found\nspriteName:" + spriteName + "\nfilename:" + spritePath);
        }

        public static Sprite FindSelectedAvatarSprite(int number = 0) {
            // Both ids come from the saved progress and are cast without checks.
            return FindAvatarSprite<Param>((Config.Character) Game.SaveData.Progress.SelectedCharacterID, (Param) Game.SaveData.Progress.SelectedEquipAvatar, number);
        }

        public static Sprite FindSubAvatarSprite(Param avatarParam, int number = 0) {
            return FindAvatarSprite<Param>((Config.Character) Game.SaveData.Progress.SelectedSubCharacterID, avatarParam, number);
        }

        /// <summary>
        /// アバターの画像を出力する
        /// </summary>
        public static Sprite FindBubuAvatarSprite(BubuParam avatarParam, int number = 0) {
          return FindAvatarSprite<BubuParam>(Config.Character.BuBu, avatarParam, number);
        }
        public static Sprite FindMuttanAvatarSprite(Param avatarParam, int number = 0) {
          return FindAvatarSprite<Param>(Config.Character.Muttan, avatarParam, number);
        }

        public static Sprite FindAvatarSprite<T>(Config.Character id, T avatarParam, int number = 0)
        {
            var enumIndex = 0;
            // GetValues returns the members sorted by value, and the loop keeps the last position
            // whose member equals avatarParam.
            var allEnums = System.Enum.GetValues(typeof(T)) as T[];
            for (var i = 0; i < allEnums.Length; i++) {
                if (allEnums[i].Equals(avatarParam)) {
                    enumIndex = i;
                }
            }

            // Covers None at position 0, and also a value not in the enum, which leaves enumIndex
            // at 0. In both cases callers get null instead of a sprite.
            if (enumIndex == 0) return null;

            var spritePath = string.Empty;

            switch (id) {
                case Config.Character.Muttan:
                    spritePath = "Avatars/Muttan/av";
                    break;
                case Config.Character.BuBu:
                    spritePath = "Avatars/Bubu/av";
                    break;
                // Any other character leaves the prefix empty, so the load path is just the two
                // digits.
                default:
                    break;
            }

            var sprites = Resources.LoadAll<Sprite>(spritePath + enumIndex.ToString("D2"));
            // number must be below the sheet's sprite count; if the load returns nothing, any
            // number fails.
            return sprites[number];
        }
    }
}
