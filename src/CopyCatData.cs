/*
 * A plain data holder: two timestamps, an id list, a count and a BarType.
 */
using System.Collections.Generic;

public class CopyCatData
{
    public int LastPoolUpdateTime;

    public int lastUpdateTime;

    public List<uint> list;

    public int times;

    public BarType type;
}
