/*
 * Money kinds; GOLD is the only member and has the value zero.
 */
using UnityEngine;

public enum MoneyType
{
	GOLD,
}
