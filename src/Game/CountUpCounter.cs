/*
 * Animates a Text number up to a target. Init resets the count to zero and shows it. GetMaxCount
 * sets the target and, if no count is running, starts ShowCount. ShowCount then calls itself
 * through Invoke every invokeTime seconds until the target is reached.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game
{
/// <summary>
/// 数値をカウントアップさせるためのスクリプト
/// </summary>
public class CountUpCounter : MonoBehaviour {
	private int count;
	private float remainCount;
	private int maxCount;

	[HideInInspector]
	public Text counterText;

	private bool isCount;
	public int padLeft = 5;

	[Range(0f, 1f)]
	public float countPercent = 1f;

	[Range(0f,1f)]
	public float invokeTime = 0.03f;


	/// <summary>
	/// 初期化処理
	/// </summary>
	public void Init( Text text )
	{
		isCount = false;
		count = 0;
		maxCount = 0;
		counterText = text;
		counterText.text = count.ToString().PadLeft( padLeft );
	}

	/// <summary>
	/// 目標値を受け取る
	/// </summary>
	/// <param name="maxCount">Max count.</param>
	public void GetMaxCount( int maxCount )
	{
		this.maxCount = maxCount;
		// The step size is fixed here, not in each step. With target 100, current 0 and
		// countPercent 0.1, each step adds 10 + 1 = 11, giving 11, 22 and so on up to 99, then
		// 110, which is clamped to 100. A new target arriving during a count changes the step from
		// the next Invoke onward.
		this.remainCount = maxCount - this.count;

		// カウントアップ中であれば、次は自動でカウントアップしてくれるので、
		// カウント中有無を判定して、カウント中にさらにカウントアップしないようにする
		if( isCount == true ){
			return;
		}
		isCount = true;
		ShowCount();
	}

	/// <summary>
	/// カウントを表示する
	/// </summary>
	private void ShowCount()
	{
		// スコアに値を加える
		count += (int)(remainCount * countPercent) + 1;

		// 目標値を超えた場合は数値を補正して終了
		if( count >= maxCount )
		{
			count = maxCount;
			counterText.text = count.ToString().PadLeft( padLeft );
			isCount = false;
			return;
		}

		// カウントアップする
		counterText.text = count.ToString().PadLeft( padLeft );
		Invoke("ShowCount", invokeTime);
	}
}
}
