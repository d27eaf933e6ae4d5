// Stand-in for UnityEngine.UI.MaskableGraphic: a Graphic that masks can clip (no clipping here).
namespace UnityEngine.UI
{
    public abstract class MaskableGraphic : Graphic
    {
    }
}
