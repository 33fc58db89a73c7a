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
        // Subtracting moves the texture toward negative y, at the same frame-rate-bound rate.
        var num = base.GetComponent<Renderer>().material.mainTextureOffset.y - 0.005f;
        var mainTextureOffset = base.GetComponent<Renderer>().material.mainTextureOffset;
        float num2 = mainTextureOffset.y = num;
        var mainTextureOffset2 = mainTextureOffset;
        // Vector2 is a value type, so the edited copy must be assigned back.
        base.GetComponent<Renderer>().material.mainTextureOffset = mainTextureOffset2;
    }
}
