/*
 * Serializable wrapper that lets Unity store and show an int array field.
 */
using UnityEngine;

[System.Serializable]
public class ArrayIndexes
{
	public int[] indexes;
}
