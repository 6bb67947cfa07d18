/*
 * Click handler that closes this result view: a pointer click on the object hides its parent and
 * activates BattleStartCanvas under the UIObject found in Start.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace Game.UI.BattleResult
{
    public class Main : MonoBehaviour, IPointerClickHandler
    {

        GameObject go;
        // Use this for initialization
        void Start()
        {
            // Looked up once; the click handler uses this reference, so UIObject must exist when
            // Start runs.
            go = GameObject.Find("UIObject");
        }

        // Update is called once per frame
        void Update()
        {

        }

        #region IPointerClickHandler の実装

        public void OnPointerClick(PointerEventData eventData)
        {
            _click();
        }

        #endregion

        void _click()
        {
            gameObject.transform.parent.gameObject.SetActive(false);
            go.transform.FindChild("BattleStartCanvas").gameObject.SetActive(true);
        }
    }
}
