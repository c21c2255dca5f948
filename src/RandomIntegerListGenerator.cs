/*
 * Produces a random order of the numbers 0 to size-1, as an array or a list. Each draws a random
 * entry from a pool of remaining numbers, then removes it from the pool. This gives each number
 * exactly once.
 */
using UnityEngine;
using System.Collections.Generic;

public class RandomIntegerListGenerator : MonoBehaviour {
    public static int[] getRandomIntegerArray(int size)
    {
        List<int> remainingNumbers = new List<int>();
        for (int i = 0; i < size; i++)
        {
            remainingNumbers.Add(i);
        }
        int[] result = new int[remainingNumbers.Count];
        for (int i = 0; i < result.Length; i++)
        {
            // Range with int bounds excludes the maximum, so the index stays inside the shrinking
            // pool; e.g. size 3 picks from 3, then 2, then 1 values. A size of 0 or below returns
            // an empty array.
            int pickedIndex = UnityEngine.Random.Range(0, remainingNumbers.Count);
            result[i] = remainingNumbers[pickedIndex];
            remainingNumbers.RemoveAt(pickedIndex);
        }
        return result;
    }
    public static List<int> getRandomIntegerList(int size)
    {
        List<int> remainingNumbers = new List<int>();
        for (int i = 0; i < size; i++)
        {
            remainingNumbers.Add(i);
        }
        List<int> result = new List<int>();
        // Fills the list with -1 so the indexed writes below have slots; each is overwritten by
        // the next loop.
        for (int i = 0; i < remainingNumbers.Count; i++)
        {
            result.Add(-1);
        }
        for (int i = 0; i < result.Count; i++)
        {
            int pickedIndex = UnityEngine.Random.Range(0, remainingNumbers.Count);
            result[i] = remainingNumbers[pickedIndex];
            remainingNumbers.RemoveAt(pickedIndex);
        }
        return result;
    }
}
