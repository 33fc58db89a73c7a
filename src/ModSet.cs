/*
 * At Awake, activates p1 when the stored Mod is 0 or missing, and p2 otherwise; neither object is
 * deactivated.
 */
using System;
using UnityEngine;
[Serializable]
public class ModSet : MonoBehaviour
{
    public GameObject p1;
    public GameObject p2;

    public virtual void Awake()
    {
        if (PlayerPrefs.GetInt("Mod", 0) == 0)
            this.p1.SetActive(true);
        else
            this.p2.SetActive(true);
    }
}
