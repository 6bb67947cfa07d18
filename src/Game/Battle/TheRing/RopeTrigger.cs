/*
 * Shows the child named Bounce of any collider named Trigger while that collider is inside this
 * trigger, and hides it again when the collider leaves.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game.Battle.TheRing
{
    public class RopeTrigger : MonoBehaviour
    {
        private void OnTriggerEnter(Collider col)
        {
            if (col.gameObject.name == "Trigger")
            {
                col.transform.FindChild("Bounce").gameObject.SetActive(true);
            }
        }

        private void OnTriggerExit(Collider col)
        {
            if (col.gameObject.name == "Trigger")
            {
                col.transform.FindChild("Bounce").gameObject.SetActive(false);
            }
        }
    }
}
