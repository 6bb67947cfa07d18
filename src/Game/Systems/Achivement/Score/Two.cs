/*
 * Achievement check that passes only when every stage from 1 through 24 has a saved score of at
 * least CHECK_SCORE.
 */
using UnityEngine;

namespace Game.Systems.Achivement.Score {
    public class Two : MonoBehaviour, IAchivement{

//******************************************************************
        

        private const int CHECK_SCORE = 2;  //各ステージ要求スコア

//******************************************************************

        static int first_check_num = 1;
        public bool exec()
        {
            for (int i = first_check_num; i < 25; i++)
            {
                // first_check_num is static, so it persists across calls: a call that stops at
                // stage 5 makes the next call resume at 5 and skip stages 1 to 4, which are
                // already confirmed.
                first_check_num = i;
                if (Game.SaveData.Progress.HasStageScore(i))
                {
                    int score = Game.SaveData.Progress.getScore(i);
                    if (score < CHECK_SCORE)
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            return true;
        }
    }
}
