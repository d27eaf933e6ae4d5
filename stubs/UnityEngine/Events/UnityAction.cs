// Stand-in for the UnityEngine.Events.UnityAction delegates (zero or one argument).
namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
}
