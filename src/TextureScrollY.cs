/*
 * Scrolls the renderer's main texture along Y by 0.005 every frame.
 */
using System;
using UnityEngine;

[Serializable]
public class TextureScrollY : MonoBehaviour
{
    public void Start()
    {
    }

    public void Update()
    {
        var mainTextureOffset = base.GetComponent<Renderer>().material.mainTextureOffset;
        // Subtracting moves the offset negative; after 200 frames it has fallen by 1.0.
        mainTextureOffset.y -= 0.005f;
        base.GetComponent<Renderer>().material.mainTextureOffset = mainTextureOffset;
    }
}
