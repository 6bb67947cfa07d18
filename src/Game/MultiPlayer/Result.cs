/*
 * Holds one player's final result and copies it over a PhotonStream. The writing side sends time,
 * rank, HP and coins, and the reading side reads them back in that same order, so both lists must
 * change together.
 */
using UnityEngine;

namespace Game.MultiPlayer
{
	// リザルト用に格納する
	public class Result
	{
		public static readonly int NOT_COIN_SET = -1;

		public float survivingTime;
		public int rank;
		public int finalHp;
		public int getCoin;

		public Result ()
		{
			this.survivingTime = 0f;
			this.rank = 0;
			this.finalHp = 0;
			// -1 marks coins as not yet set. Set leaves getCoin alone, so only SetCoin or a
			// received stream replaces it.
			this.getCoin = Result.NOT_COIN_SET;
		}

		public void Set(float survivingTime, int rank, int finalHp)
		{
			this.survivingTime = survivingTime;
			this.rank = rank;
			this.finalHp = finalHp;
		}

		public void SetHp(int finalHp)
		{
			this.finalHp = finalHp;
		}
		public void SetCoin(int getCoin)
		{
			this.getCoin = getCoin;
		}

		// 送受信
		public void Serialize(PhotonStream stream)
		{
			// 送信側
			if (stream.isWriting)
			{
				stream.SendNext (this.survivingTime);
				stream.SendNext (this.rank);
				stream.SendNext (this.finalHp);
				stream.SendNext (this.getCoin);
			}
			// 受信側
			else
			{
				this.survivingTime = (float)stream.ReceiveNext ();
				this.rank = (int)stream.ReceiveNext ();
				this.finalHp = (int)stream.ReceiveNext ();
				this.getCoin = (int)stream.ReceiveNext ();
			}
		}
	}
}
