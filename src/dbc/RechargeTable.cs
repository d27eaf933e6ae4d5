using System.Collections.Generic;

namespace dbc
{
    /// <summary>The Recharge design table as ProtoTool.Load reads it.</summary>
    public class RechargeTable
    {
        public List<Recharge> tlist;
    }
}
