/*
 * Throws a spawned item from the crowd into the ring and keeps a ground shadow under it. Awake
 * places the item at CrowdTop as a trigger. Single play starts the throw at once, while multi play
 * waits for Init, whose InitRPC gives every client the same landing point. Move creates the shadow
 * and tweens the item; CompleteHandler then makes it solid and, online, turns position sync on.
 */
using UnityEngine;
using System.Collections;
using Game.MultiPlayer;
using Game.Sound;

namespace Game.Battle.Item
{
	public class InitAndMove : MonoBehaviour
	{
		PhotonView photonView;
		Vector3 camPosDefault = new Vector3(0, 13.59f, -3.6f);
		private GameObject shadow;
		private Vector3 hiddenPos = new Vector3(0, 0, 0);

		#region MonoBehaviour

		private void Awake()
		{
			transform.SetParent(GameObject.Find("Battle").transform);
			transform.position = GameObject.Find("CrowdTop").transform.position;

			this.GetComponent<SphereCollider>().isTrigger = true;

			if (GlobalState.Instance.PlayMode == GlobalState.SINGLE_PLAY)
			{
				this.Move(this.CreateRandomX(), this.CreateRandomZ());
			}
			else
			{
				photonView = GetComponent<PhotonView>();
				// Sync stays off during the flight, since every client plays the same tween from
				// InitRPC.
				photonView.synchronization = ViewSynchronization.Off;
			}
		}

		public virtual void Update()
		{
			// Online the shadow comes with InitRPC, which can arrive after the first frames.
			if (shadow == null) return;
			// The shadow is shown only while the camera sits exactly at its default position;
			// otherwise it is parked at the origin.
			if (Camera.main.transform.position == camPosDefault)
			{
				Vector3 pos = transform.position;
				// Shadow scale shrinks with height: at the tween's height of 8 it is 0.878 / 8 × 5
				// ≈ 0.55, and at 0.878 it is 5.
				float size = 0.878f / pos.y * 5;
				Vector3 scale = new Vector3(size, size, 1);
				shadow.transform.localScale = scale;
				pos.z += 0.01f;
				pos.y = 0.878f;
				shadow.transform.position = pos;
			}
			else
			{
				shadow.transform.position = hiddenPos;
			}
		}

		#endregion

		/// <summary>
		/// 移動する
		/// </summary>
		/// <param name="randomX">Random x.</param>
		/// <param name="randomZ">Random z.</param>
		private void Move(float randomX, float randomZ)
		{
			this.InitializeShadow();
			this.gameObject.AddComponent<Manager>().cheersThrowSound();

			Hashtable _parameters = new Hashtable();
			_parameters.Add("x", randomX);
			// The item lands at a random x in [-1, 1] and z in [-2, 2], at height 8, after 0.5 s.
			_parameters.Add("y", 8);
			_parameters.Add("z", randomZ);
			_parameters.Add("easeType", iTween.EaseType.easeInOutExpo);
			_parameters.Add("time", 0.5f);
			_parameters.Add("oncomplete", "CompleteHandler");
			_parameters.Add("oncompletetarget", this.gameObject);

			iTween.MoveTo(this.gameObject, _parameters);
		}

		private void CompleteHandler()
		{
			// 移動が終わったら同期開始
			if (GlobalState.Instance.PlayMode == GlobalState.MULTI_PLAY)
			{
				photonView.synchronization = ViewSynchronization.UnreliableOnChange;
			}
			this.GetComponent<SphereCollider>().isTrigger = false;
			this.gameObject.GetComponent<Manager>().itemThrowSound();
		}

		[RPC]
		private void InitRPC(float randomX, float randomZ)
		{
			this.Move(randomX, randomZ);
		}

		public void Init()
		{
			photonView.RPC("InitRPC", PhotonTargets.All, this.CreateRandomX(), this.CreateRandomZ());
		}

		private float CreateRandomX()
		{
			return Random.Range(-1f, 1f);
		}

		private float CreateRandomZ()
		{
			return Random.Range(-2f, 2f);
		}

		private void InitializeShadow()
		{
			GameObject shadow = Instantiate(Resources.Load("Objects/Shadow"), transform.position, Quaternion.identity) as GameObject;
			shadow.transform.eulerAngles = new Vector3(90f, 0, 0);
			shadow.name = "Shadow";
			this.shadow = shadow;
		}

		public virtual void OnDestroy()
		{
			GameObject.Destroy(this.shadow);
		}
	}
}
