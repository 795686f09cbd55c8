using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Recolors every SpriteRenderer under this object, including its own, when ApplyColor is called.
/// </summary>
public class ColorControl : MonoBehaviour {


    private List<SpriteRenderer> _victims;
    public Color SpriteColor;

    // Use this for initialization
    void Awake()
    {
        // Renderers are collected once in Awake, so any added to the hierarchy later keep their
        // color.
        _victims = new List<SpriteRenderer>();
        SpriteRenderer[] children = gameObject.GetComponentsInChildren<SpriteRenderer>();
        foreach (SpriteRenderer child in children)
            _victims.Add(child);
    }

    public void ApplyColor(Color newColor)
    {
        SpriteColor = newColor;
        _updateColor();
    }

    private void _updateColor()
    {
        foreach (SpriteRenderer victim in _victims)
            victim.color = SpriteColor;
    }
}
