/*
 * Face driver that works through Animator parameters instead of swapping sprites. Each method
 * writes one of the Const face codes (1 to 6) into FaceFlag on this object's Animator. Awake
 * caches that Animator, so calls made before Awake has run hit a null field.
 */
using UnityEngine;

namespace Game.BattleAnime.Face
{
	public abstract class Base : MonoBehaviour
	{
		protected Animator animatorObj;
		
		public virtual void Awake()
		{
			animatorObj = gameObject.GetComponent<Animator>();
		}
		
		//アニメーション待機
		public virtual void normal()
		{
			animatorObj.SetInteger(Const.FACE_FLAG, Const.CHARACTER_FACE_NORMAL_MOTION);
		}
		
		//アニメーション待機（ダメージ）
		public virtual void damage()
		{
			animatorObj.SetInteger(Const.FACE_FLAG, Const.CHARACTER_FACE_DAMAGE_MOTION);
		}
		
		//アニメーション待機（対人攻撃）
		public virtual void attack()
		{
			animatorObj.SetInteger(Const.FACE_FLAG, Const.CHARACTER_FACE_ATTACK_MOTION);
		}
		
		//アニメーション待機（チャージ）
		public virtual void charge()
		{
			animatorObj.SetInteger(Const.FACE_FLAG, Const.CHARACTER_FACE_CHARGE_MOTION);
		}		
		
		//アニメーション待機（勝利）
		public virtual void win()
		{
			animatorObj.SetInteger(Const.FACE_FLAG, Const.CHARACTER_FACE_WIN_MOTION);
		}
		
		//アニメーション待機（敗北）
		public virtual void lose()
		{
			animatorObj.SetInteger(Const.FACE_FLAG, Const.CHARACTER_FACE_LOSE_MOTION);
		}
	}
}
