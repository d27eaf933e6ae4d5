// Stand-in for UnityEngine.UI.IMeshModifier: a component that edits the mesh of the Graphic beside it.
namespace UnityEngine.UI
{
    public interface IMeshModifier
    {
        void ModifyMesh(VertexHelper verts);
    }
}
