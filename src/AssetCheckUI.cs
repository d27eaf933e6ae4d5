/*
 * Startup window for the resource check and login. UpdateBar messages drive the bar and tip, and a
 * cloned tip text shows the download speed. LoadFinish swaps the bar panel for the start button,
 * and the button triggers the SDK login. LoginSuccess sets the GameLogin state, after which
 * StarGame closes this window, opens the main city (and guidance when flagged) and moves to
 * InGame. Update animates dots until the first progress or speed message arrives.
 */
using UnityEngine;
using UnityEngine.UI;

public class AssetCheckUI : UIWndBase {

    public InputField field;
    public Button StarButton;
    public GameObject SliderPanel;

    public Text tips;
    private Text speedTips;
    public Image loadingBar;
    public float timeLag = 0.2f;

    private int index;
    private string msg;
    private string tipMsg = "资源对比中，请稍后";
    private bool showPoint = true;
    private string temp = ".";
    private float timer = 0;

    private void Awake()
    {
        loadingBar.fillAmount = 0;

        // The speed label is a copy of tips placed 20 units above it under this window, so it
        // carries the same text component settings.
        Transform trans = Object.Instantiate(tips.gameObject).transform;
        Vector3 pos = tips.gameObject.transform.localPosition;
        Util.AddChildToTarget(this.transform, trans);
        trans.localPosition = new Vector3(pos.x, pos.y + 20, pos.z);
        speedTips = trans.GetComponent<Text>();
        speedTips.text = string.Empty;

        StarButton.gameObject.SetActive(false);
        SliderPanel.SetActive(true);

        field.text = string.Empty;
        // The test-mode visibility set here is overridden on the next line, so the field ends up
        // hidden.
        field.gameObject.SetActive(ClientDebug.GetDebugCfg(ClientDebugType.testMode));

        field.gameObject.SetActive(false);
    }

    public override void OnMsg(WindowMsgID msgId, object param)
    {
        switch( msgId )
        {
            case WindowMsgID.UpdateBar:
                // A null param is skipped; a param of any other type throws on this cast.
                AssetCheckData data = (AssetCheckData)param;
                if ( data != null )
                {
                    showPoint = false;
                    loadingBar.fillAmount = data.value;
                    tipMsg = msg= data.msg;
                }
                break;
            case WindowMsgID.ShowDownLoadSpeed:
                {
                    showPoint = false;
                    // Here msg is read without a null check, so this message needs a non-null
                    // AssetCheckData.
                    AssetCheckData assetData = (AssetCheckData)param;
                    speedTips.text = assetData.msg;
                }
                break;
            case WindowMsgID.LoadFinish:
                StarButton.gameObject.SetActive(true);
                SliderPanel.SetActive(false);
                MusicManager.Instance.Play(101);
                break;
            case WindowMsgID.LoginSuccess:
                // The state is set first because StarGame acts only in the GameLogin state.
                GameStateData.SetGameState(GameState.GameLogin);
                StarGame();
                break;
            case WindowMsgID.ConnectServerSuccess:
                break;
        }
    }

    public void OnClickStarGame()
    {
        NtUniSdk.SdkU3d.SdkLogin();
    }


    private void StarGame()
    {
        if (GameStateData.GetGameState() == GameState.GameLogin)
        {
            UIManager.Instance.CloseWindow(WindowID.AssetCheckUI);
            UIManager.Instance.ShowWindow(WindowID.MainCityUI, false);

            if (ISingleton<GameDataMgr>.Instance().IsGuid)
            {
                UIManager.Instance.ShowWindow(WindowID.GuidanceUI, true);
            }

            GameStateData.SetGameState(GameState.InGame);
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
        // Until resources are initialised, the label polls the first download speed entry each
        // frame, overwriting text from ShowDownLoadSpeed.
        if (GameManager.Instance.bResourceInited == false &&
            ThreadManager.GetInstance().downloadSpeed.Count != 0)
        {
            speedTips.text = "下载速度:" + ThreadManager.GetInstance().downloadSpeed[0]; 
        }        
    }

    /// <summary>
    /// Adds a dot each time accumulated time passes timeLag and resets six dots to one, so the tail
    /// cycles through one to five dots.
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
