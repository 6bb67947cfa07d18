/*
 * Base for the four speed tiers: subclasses supply a damage ratio, the Slow/Normal/Fast/Fever
 * methods return this object or a new tier, and the Is* checks compare the runtime class name.
 */
using UnityEngine;

namespace Game.Battle.Wrestlers.Speeds
{
	public abstract class Speed
	{
		public abstract float MultiplyDamageRatio (int attackPower);
		
		protected Speed ()
		{
			//none
		}
		
		public int CalculateDamage (int attackPower)
		{
			float damage = MultiplyDamageRatio (attackPower);
			// Rounds down, e.g. a ratio of 1.5 on 7 gives 10.5, which becomes 10.
			return (int)Mathf.Floor (damage);
		}
		
		public Slow Slow ()
		{
			// Returns the same object if already in this tier, otherwise a fresh instance.
			if (IsSlow ()) {
				return this as Slow;
			}
			return new Slow ();
		}
		
		public Normal Normal ()
		{
			if (IsNormal ()) {
				return this as Normal;
			}
			return new Normal ();
		}
		
		public Fast Fast ()
		{
			if (IsFast ()) {
				return this as Fast;
			}
			return new Fast ();
		}
		
		public Fever Fever ()
		{
			if (IsFever ()) {
				return this as Fever;
			}
			return new Fever ();
		}
		
		public bool IsSlow ()
		{
			// Matches on the exact class name, so a subclass with a different name is not counted
			// as any tier.
			return GetType ().Name == "Slow";
		}
		
		public bool IsNormal ()
		{
			return GetType ().Name == "Normal";
		}
		
		public bool IsFast ()
		{
			return GetType ().Name == "Fast";
		}
		
		public bool IsFever ()
		{
			return GetType ().Name == "Fever";
		}
	}
}
