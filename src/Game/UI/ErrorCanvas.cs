/*
 * Shows a network error popup. On start it removes any NetworkManager object. SetErrorMessage
 * turns an error code into a message key, which Config resolves to display text, and Close
 * dismisses the popup with a cancel sound.
 */
namespace Game.UI
{
  public class ErrorCanvas : UnityEngine.MonoBehaviour
  {
    private const string INFO_ERROR = "INFO_ERROR";
    private Sound.Play soundPlayObj;

    private void Start()
    {
      // The Sound.Play component is expected on the parent, and Close depends on it.
      soundPlayObj = transform.parent.gameObject.GetComponent<Sound.Play>();
      if(UnityEngine.GameObject.Find("NetworkManager")) {
        UnityEngine.Object.Destroy(UnityEngine.GameObject.Find("NetworkManager").gameObject);
      }
    }

    public void Close()
    {
      soundPlayObj.CancelSound(1);
      gameObject.SetActive(false);
      // The object is hidden at once and destroyed one second later.
      UnityEngine.Object.Destroy(gameObject, 1.0f);
    }
    public void SetErrorMessage(Config.ErrorCode errCode)
    {
      transform.FindChild("Text").GetComponent<UnityEngine.UI.Text>().text = 
        Config.Instance.GetMessageBy(_getErrorMessage(errCode));
    }

    private string _getErrorMessage(Config.ErrorCode errCode)
    {
      switch (errCode) {
        case Config.ErrorCode.Network_Error:
          return "NetworkError_NotFoundNetwork";
        case Config.ErrorCode.Network_ServerError:
          return "NetworkError_NotFoundServer";
        case Config.ErrorCode.Network_CannotCreatedRoom:
          return "NetworkError_FailedCreateRoom";
        case Config.ErrorCode.Network_CannotJoined:
          return "NetworkError_FailedJoin";
        case Config.ErrorCode.Network_Disconnect:
          return "NetworkError_Disconnect";
        case Config.ErrorCode.Network_Timeout:
          return "NetworkError_Timeout";
    
        default:
          // Any code without its own case falls back to the generic key.
          return "NetworkError";
      }
    }
  }
}
