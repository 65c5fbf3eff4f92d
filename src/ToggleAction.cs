/*
 * Serializable toggle data: value text, selection flag and screen rectangle.
 */
using UnityEngine;

[System.Serializable]
public class ToggleAction  {
    public string currentValue;
    public bool isSelected;
    public Rect position;	
}
