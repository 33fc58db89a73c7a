using System;
using UnityEngine;
[Serializable]
public class InfoText : MonoBehaviour
{
    // The animals' info objects, indexed by CheckPoint.animal_num.
    public GameObject[] info;

    public virtual void active_text(int num)
    {
        // Shows the info for num and hides the others.
        for (int i = 0; i < this.info.Length; i++)
        {
            if (this.info[i])
                this.info[i].SetActive(i == num);
        }
    }
}
