/*
 * Serializable data for one crayon: type, color, images, textures, availability and unlock cost.
 */
using System;
using UnityEngine;

[Serializable]
public class Crayon{
    public eCrayonType _eCrayonType;
    public Color _CrayonColor;
    public bool _IsAvailable;
    public Texture2D _CrayonImage;
    public Texture2D _CrayonTexture;
    public Texture2D _PathTexture;
    public int _UnlockCost;
}
