/*
 * Meets the achievement when stages 1 to 24 each have a saved score of at least 3, resuming from a
 * static stage index.
 */
using System;
using UnityEngine;
using Game.SaveData;


namespace Game.Systems.Achivement.Score
{
    public class Three : MonoBehaviour, IAchivement
    {
        const int CHECK_SCORE = 3; ///<< 判定用スコア値
        public bool exec()
        {
            // The stage is stored before it is tested, so a failure leaves first_check_num on that
            // stage: if stages 1 to 5 pass and 6 has no score, exec returns false and the next
            // call starts at 6.
            for (int stage = first_check_num; stage < 25; stage++)
            {
                first_check_num = stage;
                if (SaveData.Progress.HasStageScore(stage))
                {
                    int score = SaveData.Progress.getScore(stage);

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

        static int first_check_num = 1;
    }
}
