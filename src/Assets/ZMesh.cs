/*
 * Builds a single quad on a MeshFilter and keeps it scaled by size. CheckBase finds or adds the
 * MeshFilter and MeshRenderer, and creates a mesh with the base triangles when none exists.
 * UpdateMesh rebuilds the corners from the unit square scaled by size and chooses the UV order
 * from isReverse. The class runs in edit mode, so with isEditorMode set, Update rebuilds the mesh
 * every frame and changes to size appear at once.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ZMesh : MonoBehaviour
{
    public MeshFilter meshFilter;
    public MeshRenderer meshRenderer;
    public Mesh mesh;

    public Vector3[] vertices;
    public Vector2[] uv;
    public int[] triangles;

    public Vector2 size;
    public bool isEditorMode;

    public bool isReverse;
    void Start()
    {
        CheckBase();
        UpdateMesh();
    }

    void Update()
    {
        if (isEditorMode)
        {
            UpdateMesh();
        }
    }
    [ContextMenu("CheckBase")]
    void CheckBase()
    {
        if (meshFilter == null)
        {
            meshFilter = GetComponent<MeshFilter>();
        }
        if (meshFilter == null)
        {
            meshFilter = gameObject.AddComponent<MeshFilter>();
        }
        if (mesh == null && meshFilter.mesh != null)
        {
            mesh = meshFilter.mesh;
        }
        if (mesh == null)
        {
            print("mesh==null");
            mesh = new Mesh();
            // BaseMesh fills triangles here, and UpdateMesh needs them; a mesh taken from the
            // filter skips this, so triangles must already be set in the Inspector.
            BaseMesh();
            meshFilter.mesh = mesh;
        }
        if (meshRenderer == null)
        {
            meshRenderer = GetComponent<MeshRenderer>();
        }
        if (meshRenderer == null)
        {
            meshRenderer = gameObject.AddComponent<MeshRenderer>();
        }

    }
    [ContextMenu("BaseMesh")]
    void BaseMesh()
    {
        vertices = new Vector3[]
        {
            new Vector3(-1,1,0)
            ,new Vector3(1,1,0)
            ,new Vector3(1,-1,0)
            ,new Vector3(-1,-1,0)
        };
        uv = new Vector2[]
        {
            new Vector2(0,1)
            ,new Vector2(1,1)
            ,new Vector2(1,0)
            ,new Vector2(0,0)

        };
        // The two triangles share the diagonal from corner 0 at the top left to corner 2 at the
        // bottom right, which covers the whole square.
        triangles = new int[] { 0, 1, 2, 2, 3, 0 };
        UpdateMesh();

    }
    [ContextMenu("UpdateMesh")]
    void UpdateMesh()
    {
        if (mesh == null)
        {
            mesh = new Mesh();
        }
        UpdateVertices();

        mesh.vertices = vertices;
        if (isReverse)
        {
            // Reversed UVs swap left and right, so the texture is mirrored horizontally: corner 0
            // at the top left samples u=1 instead of u=0.
            uv = new Vector2[]
            {
            new Vector2(1,1)
            ,new Vector2(0,1)
            ,new Vector2(0,0)
            ,new Vector2(1,0)

            };
        }
        else
        {
            uv = new Vector2[]
           {
            new Vector2(0,1)
            ,new Vector2(1,1)
            ,new Vector2(1,0)
            ,new Vector2(0,0)

           };
        }
        mesh.uv = uv;
        // Triangles are assigned after the vertices because Unity checks the indices against the
        // vertex count at this point.
        mesh.triangles = triangles;
        meshFilter.mesh = mesh;
    }
    void UpdateVertices()
    {
        // Starts again from the unit corners every time so the scaling never stacks up: with size
        // (2, 0.5), corner 0 becomes (-2, 0.5, 0).
        vertices = new Vector3[]
        {
            new Vector3(-1,1,0)
            ,new Vector3(1,1,0)
            ,new Vector3(1,-1,0)
            ,new Vector3(-1,-1,0)
        };
        for (int i = 0; i < vertices.Length; i++)
        {
            vertices[i].x *= size.x;
            vertices[i].y *= size.y;
        }
    }
}
