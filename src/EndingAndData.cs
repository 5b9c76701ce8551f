/*
 * Pairs an ending value with a flag recording whether that ending was completed.
 */
using UnityEngine;

public class EndingAndData
{
    public bool didComplete;
    public Endings myEnding;

    public EndingAndData(Endings myEnding, bool didComplete)
    {
        this.myEnding = myEnding;
        this.didComplete = didComplete;
    }
}
