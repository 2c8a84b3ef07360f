/*
 * Computes the experience needed for a level as (3·level² + 30) × 1.2, truncated; level 2 gives
 * 50.
 */
using UnityEngine;

namespace ClickerEngine
{
	public class ClickerUtility
	{
		public ClickerUtility(){
		}

		public static ulong ExpForLevel(ulong level){
			return (ulong)(( level * ( level + 2 * level ) + 30 ) * 1.2f);
		}
	}
}
