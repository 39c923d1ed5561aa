/*
 * Copies the colors stored in a VertexColor asset onto this object's MeshFilter mesh when the
 * object starts.
 */
using UnityEngine;

public class VertexColorInitilizer : MonoBehaviour {
    public VertexColor vertexColor;

    void Start () {
        ApplyVertexColor();
    }

    public void ApplyVertexColor(){
        MeshFilter mf = GetComponent<MeshFilter>();

        // Does nothing if the mesh or the asset is missing, or the asset has no colors.
        if(mf.sharedMesh == null || vertexColor == null || vertexColor.colors == null || vertexColor.colors.Length == 0) return;
        // Assigning to sharedMesh changes every object using that mesh asset.
        if(mf.sharedMesh.colors != vertexColor.colors) mf.sharedMesh.colors = vertexColor.colors;
    }
}
