/*
 * Replaces this Text's content with a Japanese message when the system language is Japanese; other
 * languages keep the scene text.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game.UI.Home {
    public class WatchAdCanvasText : MonoBehaviour {

        void Start () {

            if (Application.systemLanguage == SystemLanguage.Japanese) {
                GetComponent<Text>().text = "レスラーカラー変更のためにスポンサー動画を再生します。";
            }
        }
    }
}
