public class ShopItem : ItemUI
{

}
