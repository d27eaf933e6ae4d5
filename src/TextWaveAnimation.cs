/*
 * Makes one character of a UI Text at a time jump upward, cycling through the string. FixedUpdate
 * accumulates time and, once it reaches interval, advances the shared lastIndex and toggles the
 * Text off and on so its mesh is rebuilt. ModifyMesh then lifts the vertices of the character at
 * lastIndex.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("UI/Effects/逐字升高动画")]
public class TextWaveAnimation : BaseMeshEffect
{
    Text _text;
    public float _textPopHeight = 1f;
    public float _textSpacing = 2f;
    public float interval = 0.5f;
    int lastIndex;
    float timer;

    public void Awake()
    {
        _text = GetComponent<Text>();
    }
    
    public override void ModifyMesh(VertexHelper vh)
    {
        List<UIVertex> stream = new List<UIVertex>();
        if (!IsActive() || vh.currentIndexCount == 0)
        {
            return;
        }
        vh.GetUIVertexStream(stream);
        int count = vh.currentIndexCount;
        {
            UIVertex tem;
            for (int i = 0; i < count; i++)
            {
                // Each character quad is two triangles, six stream indices, so i / 6 is the
                // character index.
                if (i / 6 == lastIndex)
                {
                    tem = stream[i];
                    tem.position += new Vector3(0, _textPopHeight * _text.preferredHeight);
                    stream[i] = tem;
                    if (i % 6 <= 2)
                    {
                        // Stream indices 0 to 2 are quad vertices 0 to 2, and index 4 is vertex 3.
                        // With lastIndex 2, i = 16 writes vertex 11.
                        vh.SetUIVertex(tem, i / 6 * 4 + i % 6);
                    }
                    if (i % 6 == 4)
                    {
                        vh.SetUIVertex(tem, i / 6 * 4 + i % 6 - 1);
                    }
                }              
            }
        }
    }

    void UpdatePosition(Text text)
    {
        // Wraps to 0 after the last generated character, and stays 0 when there are one or no
        // characters.
        if (lastIndex >= text.cachedTextGenerator.characterCount - 1)
        {
            lastIndex = 0;
        }
        else
            lastIndex++;
        text.enabled = false;
        text.enabled = true;
    }

    private void FixedUpdate()
    {
        if (timer >= interval)
        {

            timer = 0;
            UpdatePosition(_text);
        } else
        {
            timer += Time.deltaTime;
        }
    }
}
