/*
 * Each time this object is enabled, it moves its transform last among its siblings.
 */
using UnityEngine;

public class ActiveForeground : MonoBehaviour {

    void OnEnable(){
        transform.SetAsLastSibling();
    }
}
