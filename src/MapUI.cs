/*
 * Scales the map with a two-finger pinch, comparing each frame's finger distance with the previous
 * frame's and clamping the scale between 1 and 1.6.
 */
using UnityEngine;
using UnityEngine.UI;

public class MapUI : MonoBehaviour
{
    private Touch oldTouch1;//上次触摸点1(手指1)  
    private Touch oldTouch2;//上次触摸点2(手指2)  

    private float min = 1f;
    private float max = 1.6f;
    // Update is called once per frame
    void Update()
    {
        if (Input.touchCount <= 1)
            return;
        Touch newTouch0 = Input.GetTouch(0);
        Touch newTouch1 = Input.GetTouch(1);

        //第2点刚开始接触屏幕, 只记录，不做处理  
        if (newTouch1.phase == TouchPhase.Began)
        {
            oldTouch2 = newTouch1;
            oldTouch1 = newTouch0;
            return;
        }
        //计算老的两点距离和新的两点间距离，变大要放大模型，变小要缩放模型  
        float oldDistance = Vector2.Distance(oldTouch1.position, oldTouch2.position);
        float newDistance = Vector2.Distance(newTouch0.position, newTouch1.position);
        //两个距离之差，为正表示放大手势， 为负表示缩小手势  
        float scale = newDistance - oldDistance;
        //放大因子， 一个像素按 0.01倍来算(100可调整)  
        float scaleFactor = scale / 100f;

        Vector3 oldScale= transform.localScale;
        Vector3 newScale = new Vector3(oldScale.x + scaleFactor, oldScale.y + scaleFactor, oldScale.z + scaleFactor);

        //如果需要应用平滑, 这里的scaleFactor一定要限定在一个范围  
        if (newScale.x > max && newScale.y > max&& newScale.z > max)
        {
            newScale = max * Vector3.one;
        }
        else if (newScale.x < min && newScale.y < min && newScale.z < min)
        {
            newScale = min * Vector3.one;
        }
        transform.localScale = newScale;
        // Storing this frame's touches makes the next frame measure only new movement.
        oldTouch1 = newTouch0;
        oldTouch2 = newTouch1;
    }
}
