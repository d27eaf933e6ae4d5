/*
 * Popup showing a card image and a description for an item, which destroys itself when clicked.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ItemShowIllustraTips : MonoBehaviour
{
    public Image Card;

    public Text Dec;

    public void Start()
    {
        UIEventListener.Get(base.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnCloseSelfCallBack);
    }

    public void SetData(uint type, uint id)
    {
        // Enemy types take the card from the enemy table and all others from the hero table, while
        // the description always comes from the item table, so id must exist in both.
        if (type == (uint)ItemType.Enemy)
        {
            this.Card.sprite = ResourceManager.LoadSprite(DicDataManager.GetInstance().dic_Enemy[id].card);
        }
        else
        {
            this.Card.sprite = ResourceManager.LoadSprite(DicDataManager.GetInstance().dic_Hero[id].Card);
        }
        this.Dec.text = DicDataManager.GetInstance().dic_Item[id].Des;
    }

    public void OnCloseSelfCallBack(GameObject obj)
    {
        base.gameObject.SetActive(false);
        UnityEngine.Object.Destroy(base.gameObject);
    }
}
