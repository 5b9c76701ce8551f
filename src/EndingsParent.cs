/*
 * This builds a 5-row by 4-column grid from every node but the last, filling each column top to
 * bottom, and sets up the last node as a separate final tile. A second pass then lets each
 * finished tile reveal the text of the tiles above, below, left and right of it.
 */
using System.Collections.Generic;
using UnityEngine;

public class EndingsParent : MonoBehaviour
{
    public EndingNode[] myNodes;
    public EndingNode[,] myList;
    public EndingNode final;
    public Dictionary<Endings, EndingAndData> myEndings;

    public void Setup()
    {
        myEndings = StoryParent.theParent.GetMyEndings();
        myList = new EndingNode[5, 4];
        int x = 0;
        int y = 0;
        // For example, node 6 lands at y=1, x=1: y wraps to 0 and x advances after every five
        // nodes.
        for(int i = 0; i < myNodes.Length-1; i++)
        {
            myList[y, x] = myNodes[i];
            myNodes[i].Setup(this, x, y);
            y += 1;
            if(y == 5)
            {
                y = 0;
                x += 1;
            }
        }

        final = myNodes[myNodes.Length - 1];
        final.Setup(this, -3, -3);
        x = 0;
        y = 0;

        // Hinting runs in its own pass because a later SetUnfinished in the first loop would hide
        // text that an earlier neighbour had already revealed.
        for(int i = 0; i < myNodes.Length-1; i++)
        {
            myNodes[i].CheckHinted(this, x, y);
            y += 1;
            if(y == 5) {
                y = 0;
                x += 1;
            }
        }
    }

    /// <summary>
    /// Each bounds check skips neighbours that fall outside the 5 by 4 grid.
    /// </summary>
    public void SetLocalHinted(int x, int y) {
        if(y - 1 >= 0) {
            myList[y - 1, x].SetHinted();
        }

        if(y + 1 < 5) {
            myList[y + 1, x].SetHinted();
        }

        if(x - 1 >= 0) {
            myList[y, x - 1].SetHinted();
        }

        if(x + 1 < 4) {
            myList[y, x + 1].SetHinted();
        }
    }
}
