/// <summary>Handlers of the messages before login.</summary>
public class PreLoginNetwork : ISingleton<PreLoginNetwork>
{
    /// <summary>
    /// The protocol has no message before login other than those NetworkManager registers itself,
    /// so there is nothing to add.
    /// </summary>
    public void RegisterNetFunc()
    {
    }
}
