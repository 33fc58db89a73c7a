/*
 * Scrolls the renderer's main texture along X by 0.005 every frame.
 */
using System;
using UnityEngine;

[Serializable]
public class TextureScrollX : MonoBehaviour
{
    public void Start()
    {
    }

    public void Update()
    {
        var mainTextureOffset = base.GetComponent<Renderer>().material.mainTextureOffset;
        // The offset is a copied struct, so it must be written back; after 200 frames it has grown
        // by 1.0.
        mainTextureOffset.x += 0.005f;
        base.GetComponent<Renderer>().material.mainTextureOffset = mainTextureOffset;
    }
}
