// Stand-in for DOTween (DG.Tweening): the game only imports the namespace, so one no-op entry point is enough.
namespace DG.Tweening
{
    public static class DOTween
    {
        /// <summary>Kills all tweens (there are none here); returns how many were killed.</summary>
        public static int KillAll(bool complete = false) { return 0; }
    }
}
