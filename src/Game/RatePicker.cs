using UnityEngine;
using System.Collections.Generic;

namespace Game
{
	/// <summary>
	/// 確率でリターンを受け取るピッカー
	/// </summary>
	public class RatePicker<T>
	{
		/// <summary>
		/// 各 Key の抽選率
		/// </summary>
		List<int> RateList = new List<int>();

		/// <summary>
		/// 返す key
		/// </summary>
		List<T> keyList = new List<T> ();

		/// <summary>
		/// 引数の表で初期化
		/// </summary>
		public RatePicker (Dictionary<T, int> itemMap)
		{
			// Each weight becomes that many entries holding the key's index. For {A:2, B:1},
			// RateList is [0,0,1], so A is picked 2 times in 3. A weight of 0 or below adds no
			// entries, so that key is never picked.
			int count = 0;
			foreach (KeyValuePair<T, int> item in itemMap) {
				keyList.Add (item.Key);
				for (var i = 0; i < item.Value; i++) {
					RateList.Add (count);
				}
				count++;
			}
		}

		/// <summary>
		/// 抽選可能テーブルが生成されてるか否か
		/// </summary>
		/// <value><c>true</c> if pickeAble; otherwise, <c>false</c>.</value>
		public bool PickeAble {
			get {
				return (RateList.Count != 0) && (keyList.Count != 0);
			}
		}

		/// <summary>
		/// テーブルからランダムで選ぶ。
		/// RatePickerの仕様的に個の中から取ってくることはない。
		/// </summary>
		public T PickeRate ()
		{
			// With an empty table the index is out of range, so check PickeAble first.
			return keyList [RateList [Random.Range (0, RateList.Count)]];
		}
	}
}
