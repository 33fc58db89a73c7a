/*
 * Spins its object every frame by the x, y and z fields.
 */
using System;
using UnityEngine;

[Serializable]
public class ObjectRotator : MonoBehaviour
{
    public float x;
    public float y;
    public float z;

    public void Start()
    {
    }

    public void Update()
    {
        // Amounts are degrees per frame, so spin speed follows the frame rate.
        base.transform.Rotate(x, y, z);
    }
}
