using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Detail view of all ranks: row i shows rank level i, starting from 0.
/// </summary>
public class OfficialDetail : MonoBehaviour
{
    public JunxianLevelUI[] LevelList;
    
    public void Init()
    {
        for (int i = 0; i < LevelList.Length; i++)
        {
            LevelList[i].SetData(i);
        }
    }

    public void OnCloseDetail()
    {
        this.gameObject.SetActive(false);
    }
}
