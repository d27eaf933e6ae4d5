/// <summary>
/// SetTrainData replaces the shared ISingleton&lt;TrainMgr&gt; instance with the given one.
/// </summary>
public class TrainMgr : ISingleton<TrainMgr>
{
    public void SetTrainData(TrainMgr data)
    {
        ISingleton<TrainMgr>.instance = data;
    }
}
