using UnityEngine;

public class GameManager : MonoBehaviour
{
    public bool bResourceInited;

    public static GameManager Instance { get; set; }
}
