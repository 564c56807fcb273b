/*
 * Defines three quality levels whose integer values rise from Low to High.
 */
using UnityEngine;

public enum WaterQuality
{
	High = 2,
	Medium = 1,
	Low = 0
}
