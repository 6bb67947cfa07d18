/*
 * Turns a character id, given as enum or as its name string, into the matching Character subclass
 * built from that id's config. The string overload compares against each enum name exactly and
 * forwards to the enum overload. Unknown values in either overload throw
 * InvalidEnumArgumentException.
 */
namespace Game.Battle.Wrestlers.Characters
{
    public class CharacterFactory
    {
        public CharacterFactory()
        {
        }

        public static Character Create(Config.Character characterId)
        {
            // The config is fetched before the id is checked, so CharacterAt is called even for
            // ids the switch rejects.
            var config = Config.Instance.CharacterAt(characterId);

            switch (characterId)
            {
                case Config.Character.Muttan:
                    return new Muttan(config);
                case Config.Character.WildThunder:
                    return new WildThunder(config);
                case Config.Character.BallinFuzz:
                    return new BallinFuzz(config);
                case Config.Character.SmallWonder:
                    return new SmallWonder(config);
                case Config.Character.Kuma:
                    return new Kuma(config);
                case Config.Character.CrazyFoot:
                    return new CrazyFoot(config);
                case Config.Character.BlackMask:
                    return new BlackMask(config);
                case Config.Character.SilverTurtle:
                    return new SilverTurtle(config);
                case Config.Character.Owl1:
                    return new Owl1(config);
                case Config.Character.Owl2:
                    return new Owl2(config);
                case Config.Character.BuBu:
                    return new BuBu(config);

                default:
                    break;
            }

            // Reached only through the default case; every listed id returns above.
            throw new System.ComponentModel.InvalidEnumArgumentException("Invalid character ID: " + characterId);
        }

        /// <summary>
        /// Matching is exact and case-sensitive against the enum names. Only the ten names below
        /// are matched; any other string, including "BuBu", throws, so a new character needs a
        /// branch in both overloads.
        /// </summary>
        public static Character Create(string characterId)
        {
            if (characterId == Config.Character.Muttan.ToString())
            {
                return Create(Config.Character.Muttan);
            }
            else if (characterId == Config.Character.WildThunder.ToString())
            {
                return Create(Config.Character.WildThunder);
            }
            else if (characterId == Config.Character.BallinFuzz.ToString())
            {
                return Create(Config.Character.BallinFuzz);
            }
            else if (characterId == Config.Character.SmallWonder.ToString())
            {
                return Create(Config.Character.SmallWonder);
            }
            else if (characterId == Config.Character.Kuma.ToString())
            {
                return Create(Config.Character.Kuma);
            }
            else if (characterId == Config.Character.CrazyFoot.ToString())
            {
                return Create(Config.Character.CrazyFoot);
            }
            else if (characterId == Config.Character.BlackMask.ToString())
            {
                return Create(Config.Character.BlackMask);
            }
            else if (characterId == Config.Character.SilverTurtle.ToString())
            {
                return Create(Config.Character.SilverTurtle);
            }
            else if (characterId == Config.Character.Owl1.ToString())
            {
                return Create(Config.Character.Owl1);
            }
            else if (characterId == Config.Character.Owl2.ToString())
            {
                return Create(Config.Character.Owl2);
            }

            // Also reached for null or empty input, since neither equals any name.
            throw new System.ComponentModel.InvalidEnumArgumentException("Invalid character ID: " + characterId);
        }

    }
}
