using UnityEngine;

public class ActivityOnLineCheck : MonoBehaviour
{

}
