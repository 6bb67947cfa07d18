/*
 * Base class for home-screen pop-ups: Open activates the window and plays a tap sound, and Close
 * deactivates it; subclasses can override Close.
 */
using UnityEngine;
using UnityEngine.UI;

public class HomeSubWindow : MonoBehaviour {

    public Text titleLabel;
    public Image mainImage;
    public Text mainText;
    public Text buttonText;

    protected RectTransform rectTransform;

    private Game.UI.Sound.Play SoundPlayObj;

	void OnEnable () {

        rectTransform = GetComponent<RectTransform>();
	
	}

    public void Open()
    {
        // Unity's null check also treats a destroyed component as missing, and this lookup covers
        // Open being called before OnEnable has run.
        if( ! rectTransform )
        {
            rectTransform = GetComponent<RectTransform>();
        }

        gameObject.SetActive(true);

        SoundPlayObj = transform.root.gameObject.GetComponent<Game.UI.Sound.Play>();
        SoundPlayObj.TapSound(1);
    }

    public virtual void Close()
    {
        SoundPlayObj = transform.root.gameObject.GetComponent<Game.UI.Sound.Play>();

        gameObject.SetActive(false);
    }
}
