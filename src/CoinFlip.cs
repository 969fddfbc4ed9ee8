using System;
using UnityEngine;

public class CoinFlip
{

    /**
     * return false for tails
     * return true for heads
     */
    public static bool flip()
    {
        // Range with ints excludes the upper bound, so this returns 0 or 1 and is true half the
        // time.
        return UnityEngine.Random.Range(0, 2) == 0;
    }
    
    public static int flip(int faces)
    {
        // Returns 0 to faces - 1.
        return UnityEngine.Random.Range(0, faces);
    }
}
