/*
 * Polls for the Android back key each frame while no dialog is open and shows a localized quit
 * confirmation through DialogManager, pausing the main camera's audio. Confirming quits the
 * application. Declining resumes audio and re-enables polling. A coroutine dismisses the dialog
 * after three seconds either way. dialog_cnt is the shared guard: it is 1 while a dialog is up,
 * and the No callback or the dismiss coroutine sets it back to 0.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using Game;
using Game.SaveData;

namespace Game{
	public class DiaLog : MonoBehaviour {
		/// <summary>
		/// Member names are turned into Config message keys with ToString, so renaming a member
		/// changes which message is looked up.
		/// </summary>
		enum languagekey{
			ANDROID_BACK_BUTTON_TITLE,
			ANDROID_BACK_BUTTON_BODY_MESSAGE,
			ANDROID_BACK_BUTTON_OK_MESSAGE,
			ANDROID_BACK_BUTTON_NO_MESSAGE,
			ANDROID_BACK_BUTTON_CLOSE_MESSAGE
		};
		
		enum messageKey{Title,BodyMessage,OkMessage,NoMessage,CloseMessage};
		int status;
		int dialog_cnt;
		Dictionary<messageKey,string> messageDict;
		public void Awake(){
			messageDict = new Dictionary<messageKey, string> ();
		}

		void Update () {
			if (dialog_cnt == 0){
				_checkBackButton ();
			}
		}
		
		void _checkBackButton(){
			if(Application.platform == RuntimePlatform.Android && Input.GetKey (KeyCode.Escape)) {
				// Raised before the dialog opens; Input.GetKey stays true while the key is held,
				// so without the guard every frame would open another dialog.
				dialog_cnt = 1;
				_gameQuitDialog();
				GlobalState.Instance.SoundPlay(false);
			}
		}

		void  _gameQuitDialog(){
			// Must run first, because ShowSelectDialog reads Title and BodyMessage from
			// messageDict.
			_setMessage();
			status = DialogManager.Instance.ShowSelectDialog(messageDict[messageKey.Title],messageDict[messageKey.BodyMessage],
                (result) => 
                {
                    if (result == true)
                    {
                        Application.Quit();
                    }
                    else
                    {
						dialog_cnt = 0;
						GlobalState.Instance.SoundPlay(true);
                    }
                }
			);
			// status is the handle returned by ShowSelectDialog; it is kept so this exact dialog
			// is closed after three seconds.
			StartCoroutine(dissmiss (status,3f));
		}

		void _setMessage(){
			// Clearing first lets a second back press refill the dictionary; Add would throw on a
			// key that is already present.
			messageDict.Clear ();
			messageDict.Add(messageKey.Title,Config.Instance.GetMessageBy(languagekey.ANDROID_BACK_BUTTON_TITLE.ToString()));
			messageDict.Add(messageKey.BodyMessage,Config.Instance.GetMessageBy(languagekey.ANDROID_BACK_BUTTON_BODY_MESSAGE.ToString()));
			messageDict.Add(messageKey.OkMessage,Config.Instance.GetMessageBy(languagekey.ANDROID_BACK_BUTTON_OK_MESSAGE.ToString()));
			messageDict.Add(messageKey.NoMessage,Config.Instance.GetMessageBy(languagekey.ANDROID_BACK_BUTTON_NO_MESSAGE.ToString()));
			messageDict.Add(messageKey.CloseMessage,Config.Instance.GetMessageBy(languagekey.ANDROID_BACK_BUTTON_CLOSE_MESSAGE.ToString()));
			DialogManager.Instance.SetLabel(messageDict[messageKey.OkMessage],
				                      messageDict[messageKey.NoMessage],
				                      messageDict[messageKey.CloseMessage]);
		}
		
		private IEnumerator dissmiss(int status,float time){
			yield return new WaitForSeconds(time);
			DialogManager.Instance.DissmissDialog(status);
			dialog_cnt = 0;
		}
	}
}
