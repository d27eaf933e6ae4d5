/*
 * Shows a spinning reconnect indicator whose phases are timed in real time. ChangeShowState
 * switches phases and shows or hides the background and spinner sprites. Every tenth frame, Update
 * moves Ready to ShowUI after m_fShowTime seconds and ShowUI to ToReconnect after m_fReconnectTime
 * seconds. Setting Visiable to true resets the phase to None, so callers set it before moving to
 * Ready.
 */
using UnityEngine;
using FENVILIA;
using FENVILIA.Manager;

public class ReconnectUI : MonoBehaviour
{
    public GameObject SpriteBg;
    public GameObject SpriteMum;
    public UiConnectingState m_State = UiConnectingState.None;
    private float m_fStartShowTime = 0;
    /// <summary>
    /// Seconds in Ready, sprites hidden, before ShowUI; entering Ready at 10.0 s switches at the
    /// first tenth-frame check at or after 13.0 s.
    /// </summary>
    private float m_fShowTime = 3;
    private float m_fStartReconnectTime = 0;
    /// <summary>
    /// Seconds in ShowUI before ToReconnect; no timed step leaves ToReconnect, so the spinner keeps
    /// turning until another state is set.
    /// </summary>
    private float m_fReconnectTime = 8;

    public float RotateSpeed = 600;
    private bool mShowRotate = false;

    /// <summary>
    /// Setting true activates the object and resets the state to None; setting false only
    /// deactivates it and leaves m_State as it was.
    /// </summary>
    public bool Visiable
    {
        get { return this.gameObject.activeSelf; }
        set
        {
            if (value)
            {
                if (!this.gameObject.activeSelf)
                {
                    this.gameObject.SetActive(true);
                }
            }
            else
            {
                if (this.gameObject.activeSelf)
                {
                    this.gameObject.SetActive(false);
                }
            }

            if (value)
            {

                ChangeShowState(UiConnectingState.None);
            }
        }
    }

    public void ChangeShowState(UiConnectingState state)
    {
        m_State = state;

        switch (m_State)
        {
            case UiConnectingState.None:
                setUI(false);
                break;
            case UiConnectingState.Ready:
                m_fStartShowTime = UnityEngine.Time.realtimeSinceStartup;
                setUI(false);
                break;
            case UiConnectingState.ShowUI:
                m_fStartReconnectTime = UnityEngine.Time.realtimeSinceStartup;
                setUI(true);
                break;
            case UiConnectingState.ToReconnect:
                setUI(true);
                break;
            case UiConnectingState.Over:
                setUI(false);
                // After hiding the sprites, hides the whole object through Visiable.
                Visiable = false;
                break;
            case UiConnectingState.ToReconnectNoUI:
                setUI(false);
                break;
        }
    }

    void UpdateState()
    {
        if ((Time.frameCount % 10) != 0)
        {
            return;
        }
        switch (m_State)
        {
            case UiConnectingState.Ready:
                UpdateReady();
                break;
            case UiConnectingState.ShowUI:
                UpdateShowUI();
                break;
            default:
                break;
        }
    }

    void UpdateReady()
    {
        float now = UnityEngine.Time.realtimeSinceStartup;
        float between = now - m_fStartShowTime;
        if (between >= m_fShowTime)
        {
            m_fStartShowTime = now;
            ChangeShowState(UiConnectingState.ShowUI);
        }
    }

    void UpdateShowUI()
    {
        float now = UnityEngine.Time.realtimeSinceStartup;
        float between = now - m_fStartReconnectTime;
        if (between >= m_fReconnectTime)
        {
            m_fStartReconnectTime = now;
            ChangeShowState(UiConnectingState.ToReconnect);
        }
    }

    void Update()
    {

        UpdateState();
        UpdateRotate();
    }

    void UpdateRotate()
    {
        if (mShowRotate)
        {
            // Turns RotateSpeed degrees per second about the z axis, scaled by frame time so the
            // speed does not depend on frame rate.
            SpriteMum.transform.Rotate(Vector3.forward, Time.deltaTime * RotateSpeed);
        }
    }

    void setUI(bool _value)
    {
        // Rotation follows sprite visibility, so the spinner only turns while it is shown.
        mShowRotate = _value;

        if ((SpriteBg.activeSelf) != _value)
        {
            SpriteBg.SetActive(_value);
        }

        if ((SpriteMum.activeSelf) != _value)
        {
            SpriteMum.SetActive(_value);
        }
    }
}
