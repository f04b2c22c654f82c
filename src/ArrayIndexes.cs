/*
 * Wraps one integer array in a serializable class that Unity can store.
 */
using UnityEngine;
[System.Serializable]
public class ArrayIndexes {
public int[] indexes;
}
