/*
 * Panel component whose constructor and panelDisplayDone both have empty bodies.
 */
using UnityEngine;

namespace Game.UI.BattleResult
{
    public class MPPanel : MonoBehaviour
    {
        public MPPanel()
        {
        }

        public void panelDisplayDone()
        {
        }
    }
}
