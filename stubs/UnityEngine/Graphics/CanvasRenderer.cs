// Part of the stand-in for the Unity engine: CanvasRenderer keeps what a Graphic hands it (mesh, material, colour).
namespace UnityEngine
{
    public sealed partial class CanvasRenderer : Component
    {
        private Mesh m_Mesh;
        private Material m_Material;
        private Color m_Color = Color.white;

        public Texture texture { get; private set; }
        public Texture alphaTexture { get; private set; }

        public void SetMesh(Mesh mesh) { m_Mesh = mesh; }
        public Mesh GetMesh() { return m_Mesh; }
        public void Clear() { m_Mesh = null; }
        public void SetMaterial(Material material, Texture texture) { m_Material = material; this.texture = texture; }
        public void SetAlphaTexture(Texture texture) { alphaTexture = texture; }
        public Color GetColor() { return m_Color; }
        public void SetAlpha(float alpha) { m_Color.a = alpha; }
    }
}
