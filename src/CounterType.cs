/*
 * Identifies which counter is meant: gold, buxes, ships or harbors.
 */
using UnityEngine;

public enum CounterType
{
	GOLD,
	BUXES,
	SHIPS,
	HARBORS
}
