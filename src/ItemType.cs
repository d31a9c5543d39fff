/*
 * Kinds of shop items: cars, paint and nitro.
 */
using UnityEngine;

public enum ItemType
{
	Cars, Paint, Nitro
}
