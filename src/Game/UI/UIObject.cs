/*
 * Singleton root of the UI that lives across scene loads. Awake removes duplicate components,
 * finds the UI camera and caches six child canvases. It switches between the home and battle
 * layouts. It builds error, loading and text overlay canvases from Resources, each replacing any
 * earlier one. SetLoading also starts a timeout that Update counts down. When it runs out, any
 * NetworkManager is removed, play returns to single mode, the multiplayer canvases hide, a network
 * timeout error shows and loading is cleared. ResetLoading stops that timeout.
 */
using UnityEngine;
using UnityEngine.Serialization;

namespace Game.UI
{
	public class UIObject : SingletonMonoBehaviour<UIObject> 
	{
		public enum TextCanvas
		{
			Good = 0,
			Great,
			Perfect,
			Fever,
		}

		private GameObject homeCanvas;
		private GameObject avatarCanvas;
		private GameObject playerSelectCanvas;
		private GameObject titleCanvas;
		private GameObject battleCanvas;
		private GameObject mPVSCanvas;

		private GameObject uiCameraObj;

		private float timeout;

		private string[] names = new string[] {
			"TextGoodCanvas",
			"TextGreatCanvas",
			"TextPerfectCanvas",
			"TextFeverCanvas"
		};

		#region Init
		void Awake ()
		{
			// Instance picks the first UIObject found. Any other copy destroys only this component
			// and leaves its GameObject in place.
			if (this != Instance) 
			{
				Destroy(this);
				return;
			}
			DontDestroyOnLoad (gameObject);
			uiCameraObj = GameObject.Find ("UICamera");
			GetChildrenCanvases ();
		}
		#endregion

		#region TimeOut
		/// <summary>
		/// タイムアウト
		/// </summary>
		void Update () 
		{
			// タイマーが0より大きい時
			if(timeout > 0f)
			{
				// 制限時間を減らす
				timeout -= Time.deltaTime;
				
				// タイマーが0以下になったら
				if(timeout <= 0f)
				{
					// マルチプレイのデータを削除
					timeout = 0f;
					// timeout is zeroed first so Update cannot fire this twice. For example,
					// SetLoading() at 60 fps reaches here about 240 frames later unless
					// ResetLoading runs first.
					_TimeOut ();
				}
			}
		}

		/// <summary>
		/// エラーデータを削除、ネットワーク接続
		/// </summary>
		void _TimeOut ()
		{
			if (GameObject.Find ("NetworkManager")) {
				Destroy (GameObject.Find ("NetworkManager").gameObject);
			}
			GlobalState.Instance.PlayMode = GlobalState.SINGLE_PLAY;
			transform.FindChild ("MPCanvas").gameObject.SetActive (false);
			transform.FindChild ("MPHostCanvas").gameObject.SetActive (false);
			transform.FindChild ("MPJoinCanvas").gameObject.SetActive (false);
			
			SetErrorNotification (Config.ErrorCode.Network_Timeout);
			ResetLoading ();
		}

		public void SetErrorNotification (Config.ErrorCode errCode = Config.ErrorCode.Error)
		{
			if (transform.FindChild ("ErrorCanvas")) {
				// Destroy takes effect at the end of the frame, so the old ErrorCanvas briefly
				// sits beside the new one of the same name.
				Destroy (transform.FindChild ("ErrorCanvas").gameObject);
			}
			
			GameObject canvas = (GameObject)Resources.Load ("UI/Canvas/ErrorCanvas");
			GameObject instance = (GameObject)Instantiate (canvas);
			instance.name = "ErrorCanvas";
			instance.transform.SetParent (transform);
			instance.GetComponent<ErrorCanvas>().SetErrorMessage(errCode);
		}

		public void SetLoading (float time = 4.0f)
		{
			if (transform.FindChild ("LoadingCanvas")) {
				Destroy (transform.FindChild ("LoadingCanvas").gameObject);
			}

			GameObject canvas = (GameObject)Resources.Load ("UI/Canvas/LoadingCanvas");
			GameObject instance = (GameObject)Instantiate (canvas);
			instance.name = "LoadingCanvas";
			instance.transform.SetParent (transform);
			// A time of zero or less leaves the loading canvas up with no timeout, since Update
			// counts down only while timeout is above zero.
			timeout = time;
		}

		public void ResetLoading ()
		{
			timeout = 0f;
			Transform trans = transform.FindChild ("LoadingCanvas");
			if (trans) {
				Destroy (trans.gameObject);
			}
		}
		#endregion

		#region Text
		public void SetTextCanvas (TextCanvas text)
		{
			if (transform.FindChild ("TextCanvas")) {
				Destroy (transform.FindChild ("TextCanvas").gameObject);
			}
			
			// The enum value indexes names, so both must keep the same order. For example, Perfect
			// (2) loads UI/Canvas/TextPerfectCanvas.
			GameObject canvas = (GameObject)Resources.Load ("UI/Canvas/" + names[(int)text]);
			GameObject instance = (GameObject)Instantiate (canvas);
			instance.name = "TextCanvas";
			instance.transform.SetParent (transform);
		}
		#endregion

		#region Canvas Changer
		/// <summary>
		/// These lookups run once, in Awake. The move methods below use only these cached
		/// references, so the canvases must exist as children by then.
		/// </summary>
		private void GetChildrenCanvases ()
		{
			homeCanvas = transform.FindChild ("HomeCanvas").gameObject;
			avatarCanvas = transform.FindChild ("AvatarCanvas").gameObject;
			playerSelectCanvas = transform.FindChild ("PlayerSelectCanvas").gameObject;
			titleCanvas = transform.FindChild ("TitleCanvas").gameObject;
			battleCanvas = transform.FindChild ("BattleCanvas").gameObject;
			mPVSCanvas = transform.FindChild ("MPVSCanvas").gameObject;
		}

		/// <summary>
		/// MoveToBattle
		/// </summary>
		public void MoveToBattle ()
		{
			// The battle layout hides the title, home and avatar canvases and the UI camera, and
			// leaves every other canvas as it is.
			titleCanvas.SetActive (false);
			homeCanvas.SetActive (false);
			avatarCanvas.SetActive (false);
			uiCameraObj.GetComponent<Camera>().enabled = false;
		}

		public void MoveToHome ()
		{
			homeCanvas.SetActive (true);
			avatarCanvas.SetActive (true);
			titleCanvas.SetActive (false);
			playerSelectCanvas.SetActive (false);
			battleCanvas.SetActive (false);
			mPVSCanvas.SetActive (false);
			uiCameraObj.GetComponent<Camera>().enabled = true;
			// Returning home also resets the play mode to single play.
			GlobalState.Instance.PlayMode = GlobalState.SINGLE_PLAY;
		}
		#endregion
	}
}
