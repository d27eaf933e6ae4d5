// Stand-in for DOTween (DG.Tweening): the game only imports the namespace, so one empty class is enough.
namespace DG.Tweening
{
    public static class DOTween
    {
    }
}
