/*
 * Declares no behaviour; its attributes demand a Camera and add a menu entry.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("Image Effects/Camera Info")]
[ExecuteInEditMode]
public class CameraInfo1 : MonoBehaviour
{
}
