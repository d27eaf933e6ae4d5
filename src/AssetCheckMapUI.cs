/*
 * Loading indicator that animates trailing dots after a default tip until UpdateBar gets non-null
 * data. From then on the bar and text follow that data, and the dots stay off.
 */
using UnityEngine;
using UnityEngine.UI;

public class AssetCheckMapUI : MonoBehaviour
{
    public Text tips;
    public Image loadingBar;
    public float timeLag = 0.2f;

    private int index;
    private string msg;
    private string tipMsg = "加载资源中，请稍后";
    private bool showPoint = true;
    private string temp = ".";
    private float timer = 0;

    private void Awake()
    {
        loadingBar.fillAmount = 0;
    }

    public void UpdateBar(AssetCheckData data)
    {
        if (data != null)
        {
            showPoint = false;
            loadingBar.fillAmount = data.value;
            tipMsg = msg = data.msg;
        }
    }

    private void Update()
    {
        if (showPoint)
        {
            tips.text = tipMsg + ShowPoint();
        }
        else
        {
            tips.text = tipMsg;
        }
    }

    /// <summary>
    /// Called once per frame while dots show. It adds a dot whenever accumulated time exceeds
    /// timeLag and wraps from six dots back to one, so the tail cycles through one to five dots.
    /// </summary>
    private string ShowPoint()
    {
        if (timer > timeLag)
        {
            timer -= timeLag;
            temp += ".";
        }
        else
        {
            timer += Time.deltaTime;
        }
        if (temp.Equals("......"))
        {
            temp = ".";
        }
        Debug.Log(temp);
        return temp;
    }
}
