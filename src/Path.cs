/*
 * Serializable data for one path: availability, image and unlock cost.
 */
using System;
using UnityEngine;

[Serializable]
public class Path{
    public bool _IsAvailable;
    public Texture2D _PathImage;
    public int _UnlockCost;
}
