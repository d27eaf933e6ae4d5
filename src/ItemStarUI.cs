/*
 * Activates the object and shows the first num stars, hiding the rest; num 3 with five stars shows
 * indices 0 to 2.
 */
using UnityEngine;

public class ItemStarUI : MonoBehaviour
{
    public GameObject[] Starlist;

    public void SetStar(uint num)
    {
        base.gameObject.SetActive(true);
        for (int i = 0; i < this.Starlist.Length; i++)
        {
            this.Starlist[i].SetActive(i < num);
        }
    }
}
