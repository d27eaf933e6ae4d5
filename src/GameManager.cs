using System.Collections;
using UnityEngine;

/// <summary>
/// The launcher object's script: shows the loading window, loads the design tables while
/// reporting the progress to it, then shows the start button. The start button signs in through
/// the SDK, whose success reaches the loading window as LoginSuccess.
/// </summary>
public class GameManager : MonoBehaviour
{
    /// <summary>The number of steps (yields) of DicDataManager.LoadAllCsvData.</summary>
    private const int LoadSteps = 81;

    public bool bResourceInited;

    public static GameManager Instance { get; set; }

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
        NtUniSdk.SdkU3d.OnLoginSuccess += OnLoginSuccess;
    }

    void Start()
    {
        // The loading window reads the UI table, which the early tables hold.
        DicDataManager.GetInstance().PreLoadCsvData();
        UIManager.Instance.ShowWindow(WindowID.AssetCheckUI);

        FENVILIA.Manager.NetworkManager.Instance.InitProcesser();
        FENVILIA.Manager.NetworkManager.Instance.Connect();

        StartCoroutine(LoadResources());
    }

    IEnumerator LoadResources()
    {
        IEnumerator loading = DicDataManager.GetInstance().LoadAllCsvData();
        int step = 0;
        while (loading.MoveNext())
        {
            step++;
            AssetCheckData data = new AssetCheckData();
            data.value = Mathf.Min(1f, (float)step / LoadSteps);
            data.msg = "加载配置表 " + (int)(data.value * 100) + "%";
            UIManager.Instance.SendMsg(WindowID.AssetCheckUI, WindowMsgID.UpdateBar, data);
            yield return loading.Current;
        }
        bResourceInited = true;
        UIManager.Instance.SendMsg(WindowID.AssetCheckUI, WindowMsgID.LoadFinish);
    }

    void OnLoginSuccess(string accountId)
    {
        FENVILIA.Manager.NetworkManager.Instance.Login();
        UIManager.Instance.SendMsg(WindowID.AssetCheckUI, WindowMsgID.LoginSuccess);
    }

    void OnDestroy()
    {
        NtUniSdk.SdkU3d.OnLoginSuccess -= OnLoginSuccess;
    }
}
