/*
 * Each method destroys one of four boss objects under this object's Opening child. Once a child is
 * gone, FindChild returns null and a later call to the same method throws.
 */
using UnityEngine;

namespace Game.UI.Title
{
	public class Opening : MonoBehaviour 
	{
		public void DeleteBoss1 ()
		{
			GameObject boss1 = transform.FindChild ("Opening/boss1").gameObject;
			Destroy (boss1);
		}

		public void DeleteBoss2 ()
		{
			GameObject boss2 = transform.FindChild ("Opening/boss2").gameObject;
			Destroy (boss2);
		}

		public void DeleteBoss3 ()
		{
			GameObject boss3 = transform.FindChild ("Opening/boss3").gameObject;
			Destroy (boss3);
		}

		public void DeleteBoss4 ()
		{
			GameObject boss4 = transform.FindChild ("Opening/boss4").gameObject;
			Destroy (boss4);
		}
	}
}
