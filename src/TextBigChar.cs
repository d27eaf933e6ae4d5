/*
 * Mesh effect for a Text that applies a bounding-box color gradient, then lifts every glyph quad
 * except one upward by a multiple of the text's preferred height. SetToOpenColor chooses between
 * two stored color pairs and forces a mesh rebuild so ModifyMesh picks them up. Awake must cache
 * the Text before either of them runs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class TextBigChar : BaseMeshEffect
{
    public enum Direction
    {
        topToBottom,
        leftToRight
    }
    public Direction direction;
    Text _text;

    [Header("渐变色")]
    public Color32 beginColor = Color.white;
    public Color32 endColor = Color.white;

    [Header("开启渐变色")]
    public Color32 beginOpenColor = Color.white;
    public Color32 endOpenColor = Color.white;

    [Header("关闭渐变色")]
    public Color32 beginCloseColor = Color.white;
    public Color32 endCloseColor = Color.white;

    /// <summary>
    /// Zero-based glyph quad index that is left in place; all other quads are shifted.
    /// </summary>
    public int _bigCharCount = 1;
    public float _Scale = 2;

    public void Awake()
    {
        _text = GetComponent<Text>();

    }
    /// <summary>
    /// 变色
    /// </summary>
    /// <param name="open"></param>
    public void SetToOpenColor(bool open)
    {
        // Toggling enabled off and on dirties the Text, so its mesh is regenerated and ModifyMesh
        // runs with the new colors.
        _text.enabled = false;
        if (open)
        {
            beginColor = beginOpenColor;
            endColor = endOpenColor;
        }
        else
        {
            beginColor = beginCloseColor;
            endColor = endCloseColor;
        }
        _text.enabled = true;
    }
    /// <summary>
    /// 变大
    /// </summary>
    /// <param name="vh"></param>
    public override void ModifyMesh(VertexHelper vh)
    {
        if (!IsActive())
            return;

        List<UIVertex> vertexList = new List<UIVertex>();
        vh.GetUIVertexStream(vertexList);

        int count = vertexList.Count;
        if (count > 0)
        {
            ApplyGradient(vertexList, 0, count,vh);
        }

        vh.Clear();
        vh.AddUIVertexTriangleStream(vertexList);
    }
    
    void ApplyGradient(List<UIVertex> vertexList, int start, int end,VertexHelper vh)
    {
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
            if (direction == TextBigChar.Direction.topToBottom)
            {
                vertex.color = Color32.Lerp(endColor, beginColor, (vertex.position.y - bottomY) / height);
            }
            else
            {
                vertex.color = Color32.Lerp(beginColor, endColor, (vertex.position.x - leftX) / width);
            }
            vertexList[i] = vertex;
        }

        // Each quad appears as six stream vertices but four helper vertices. Stream offsets 0 to 2
        // map to corners 0 to 2 and offset 4 maps to corner 3, while offsets 3 and 5 repeat
        // corners already set. Example: i 10 is quad 1, offset 4, corner index 7.
        int count = vh.currentIndexCount;
        for(int i =0;i < count; ++i)
        {
            // Stream index divided by six gives the quad number, so only the quad numbered
            // _bigCharCount keeps its position.
            if (i/6 == _bigCharCount)
                continue;
            var vertex = vertexList[i];

            // The offset is _Scale times preferredHeight; with _Scale 2 and a height of 30, every
            // other glyph moves up 60 units.
            vertex.position += new Vector3(0,_Scale * _text.preferredHeight);
            vertexList[i] = vertex;
            if (i % 6 <= 2)
            {
                vh.SetUIVertex(vertex, i / 6 * 4 + i%6);
            }
            if (i % 6 == 4)
            {
                vh.SetUIVertex(vertex, i / 6 * 4 +(i%6-1));
            }

        }
        
    }
}
