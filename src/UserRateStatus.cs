/*
 * Three rating states, numbered zero to two in the order they are declared.
 */
using UnityEngine;

public enum UserRateStatus {
	NotRated,
	NotRatedThisVersion,
	Rated
}
