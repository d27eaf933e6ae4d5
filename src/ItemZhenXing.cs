using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A formation's name and effect; the effect's value is the Formation row's Value entry for the
/// quality (1 reads the first).
/// </summary>
public class ItemZhenXing : MonoBehaviour
{
    public Text Name;
    public Text Dec;

    public void SetData(uint zhenxingId, int quality, ItemZhenXingShowType showType)
    {
        dbc.Formation data = DicDataManager.GetInstance().dic_Formation[zhenxingId];
        Name.text = data.Name;
        Dec.text = string.Format(data.Des, data.Value.Split(AppConst.GameFenHao)[quality - 1]);
    }
}
