/*
 * Shows an item's price for a count as three coin widgets, splitting a single amount into units of
 * 10000, 100 and 1. Each widget is placed just right of the one before.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemPriceUI : MonoBehaviour
{
    public PriceSize[] Moneylist;
    public GameObject CanSellPanel;
    public Text NoSell;

    /// <summary>
    /// 设置价格数据
    /// </summary>
    /// <param name="data"></param>
    /// <param name="num"></param>
    /// <param name="show"></param>
    public void SetPriceData(dbc.Item item,int num = 1,PriceShowType show = PriceShowType.SellType)
    {
        // In sell mode an item that cannot be sold shows the no-sale text and no price; any other
        // mode always shows the price.
        if (show == PriceShowType.SellType)
        {
            CanSellPanel.SetActive(item.CanSale);
            NoSell.gameObject.SetActive(!item.CanSale);
            if (item.CanSale)
            {
                ShowPrice(item.SalePrice * (uint)num);
            }
        }
        else
        {
            // num is cast to uint before the price is multiplied.
            CanSellPanel.SetActive(true);
            NoSell.gameObject.SetActive(false);
            ShowPrice(item.SalePrice*(uint)num);
        }
    }

    /// <summary>
    /// 显示价格金额
    /// </summary>
    /// <param name="price"></param>
    private void ShowPrice(uint price)
    {
        // Example: 123456 splits into 12, 34 and 56.
        uint gold =  price / (100 * 100);//金币
        
        uint silver = price % (100 * 100) / 100;//银币
        uint copper = price % (100 * 100) % 100;//铜币

        uint[] arr = { gold, silver, copper };
        for (int i = 0; i < arr.Length; ++i)
        {
            // A zero unit is hidden but still gets its data and position.
            Moneylist[i].gameObject.SetActive(arr[i] != 0);
            Moneylist[i].SetData(i, arr[i]);
            if (i == 0)
            {
                Moneylist[i].transform.localPosition = Vector3.zero;          
            }
            else
            {
                // Each widget starts where the previous one ends, using the previous widget's
                // reported size.
                Moneylist[i].transform.localPosition = Moneylist[i - 1].transform.localPosition + new Vector3(Moneylist[i - 1].GetSize(),0,0);
            }
        }
    }
}
