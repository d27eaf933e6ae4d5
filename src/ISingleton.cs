/// <summary>
/// Base of the game's data managers: one shared instance per type, made on first use. The
/// managers' Set…Data methods replace it with the instance read from the saves.
/// </summary>
public class ISingleton<T> where T : new()
{
    public static T instance;

    public static T Instance()
    {
        if (instance == null)
        {
            instance = new T();
        }
        return instance;
    }
}
