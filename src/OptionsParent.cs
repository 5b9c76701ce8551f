/*
 * Fills the pool of option buttons in order from a list of options and sends unused buttons
 * off-screen; options beyond the pool size are dropped.
 */
using System.Collections.Generic;
using UnityEngine;

public class OptionsParent : MonoBehaviour
{
    public OptionsNode[] myNodes;

    public void ZeroOptions()
    {
        foreach (OptionsNode n in myNodes)
        {
            // ZeroOptions snaps the nodes off at once, whereas SoftZeroOptions only lets them
            // slide away.
            n.transform.position = n.offPos;
            n.Deactivate();
        }
    }

    public void SoftZeroOptions()
    {
        foreach (OptionsNode n in myNodes)
        {
            n.Deactivate();
        }
    }

    public void SetOptions(List<Option> options)
    {
        for (int i = 0; i < options.Count; i++)
        {
            if (i < myNodes.Length)
            {
                // Special coloring applies when the option has a requirement with a nonzero value
                // whose variable is not HasCompleted.
                myNodes[i].Setup(options[i], (options[i].myRequirement.varName.Trim() != "" && options[i].myRequirement.value != 0 && options[i].myRequirement.varName.Trim() != "HasCompleted"));
            } else
            {
                break;
            }
        }
        for (int i = options.Count; i < myNodes.Length; i++)
        {
            myNodes[i].Deactivate();
        }
    }

}
