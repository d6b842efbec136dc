/*
 * Contract for prizes: implementers define what happens on collection through onCollect.
 */
using UnityEngine;




namespace AssemblyCSharp
{
	public interface BasePrize
	{
		void onCollect();
	}
}
