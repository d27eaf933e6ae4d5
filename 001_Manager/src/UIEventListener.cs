using System;
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);

    public static UIEventListener Get(GameObject go)
    {
        throw new NotImplementedException("area B");
    }

    public UIEventListener.VoidDelegate onClick;

    public UIEventListener.VoidDelegate onDown;

    public UIEventListener.VoidDelegate onUp;
}
