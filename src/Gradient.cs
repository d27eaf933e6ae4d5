/*
 * Recolors a UI graphic's mesh with a two-color linear gradient, either vertical or horizontal.
 * ModifyMesh pulls the vertices as a triangle stream. ApplyGradient finds their bounding box and
 * lerps each vertex color by its position inside it. The recolored stream then replaces the mesh.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[AddComponentMenu("UI/Effects/Gradient")]
public class Gradient : BaseMeshEffect
{
    public enum Direction
    {
        topToBottom,
        leftToRight
    }
    public Direction direction;
    public Color32 beginColor = Color.white;
    public Color32 endColor = Color.white;

    public override void ModifyMesh(VertexHelper vh)
    {
        if (!IsActive())
            return;
        
        List<UIVertex> vertexList = new List<UIVertex>();
        vh.GetUIVertexStream(vertexList);

        // An empty mesh skips ApplyGradient, which reads element 0 for its starting bounds.
        int count = vertexList.Count;
        if (count > 0)
        {
            ApplyGradient(vertexList, 0, count);
        }

        // The mesh is rebuilt from the triangle stream, six vertices per quad.
        vh.Clear();
        vh.AddUIVertexTriangleStream(vertexList);
    }

    void ApplyGradient(List<UIVertex> vertexList, int start, int end)
    {
        // Starting from the first vertex lets the else-if tests suffice, since one value can't set
        // both extremes.
        float bottomY = vertexList[0].position.y;
        float topY = vertexList[0].position.y;
        float rightX = vertexList[0].position.x;
        float leftX = vertexList[0].position.x;
        for (int i = start; i < end; ++i)
        {
            float y = vertexList[i].position.y;
            if (y > topY)
            {
                topY = y;
            }
            else if (y < bottomY)
            {
                bottomY = y;
            }

            float x = vertexList[i].position.x;
            if (x > rightX)
            {
                rightX = x;
            }
            else if (x < leftX)
            {
                leftX = x;
            }
        }

        float width = rightX - leftX;
        float height = topY - bottomY;
        for (int i = start; i < end; ++i)
        {
            UIVertex vertex = vertexList[i];
            if (direction == Gradient.Direction.topToBottom)
            {
                // Example: bottomY 0, height 100 and y 25 give t 0.25, so the color is mostly
                // endColor and the top edge gets beginColor; horizontally, the left edge gets
                // beginColor.
                vertex.color = Color32.Lerp(endColor, beginColor, (vertex.position.y - bottomY) / height);
            }
            else
            {
                vertex.color = Color32.Lerp(beginColor, endColor, (vertex.position.x - leftX) / width);
            }
            vertexList[i] = vertex;
        }
    }
}
