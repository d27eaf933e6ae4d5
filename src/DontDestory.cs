/*
 * Keeps its GameObject alive across scene loads, registering once in Start.
 */
using UnityEngine;

public class DontDestory : MonoBehaviour
{
    public DontDestory()
    {
    }

    void Start()
    {
        DontDestroyOnLoad(gameObject);
	}

	void Update ()
	{
	}
}
