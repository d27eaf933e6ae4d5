/*
 * Message payload that pairs a status text with a progress value, which receivers use as an Image
 * fill amount.
 */
using UnityEngine;

public class AssetCheckData{

    public string msg;
    public float value;
}
