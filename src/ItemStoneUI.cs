/*
 * Draws stone slots. The first quality slots are shown, and each slot's child Image shows a sprite
 * chosen by that stone item's quality when its ID is non-zero.
 */
using dbc;
using UnityEngine;
using UnityEngine.UI;

public class ItemStoneUI : MonoBehaviour
{
    public GameObject[] Stonelist;

    public void SetStone(uint[] stones, int quality)
    {
        // stones is read with the same index, so it needs at least Stonelist.Length entries; a
        // zero ID hides that slot's image.
        for (int i = 0; i < this.Stonelist.Length; i++)
        {
            this.Stonelist[i].SetActive(i < quality);
            Image stoneImage = this.Stonelist[i].transform.FindChild("Image").GetComponent<Image>();
            stoneImage.gameObject.SetActive(stones[i] != 0u);
            if (stones[i] != 0u)
            {
                Item itemDataByID = DicDataManager.GetInstance().GetItemDataByID(stones[i]);
                string stoneSpriteName = Util.GetStoneSpriteName(itemDataByID.Quality);
                stoneImage.sprite = ResourceManager.LoadSprite(stoneSpriteName);
            }
        }
    }
}
