/*
 * Asset holding a per-vertex color array, hidden from the Inspector.
 */
using UnityEngine;

[System.Serializable]
public class VertexColor : ScriptableObject {
    [HideInInspector]
    public Color[] colors;
}
