// Stand-in for UnityEngine.CanvasGroup: the alpha and interactivity of a part of a canvas.
namespace UnityEngine
{
    public sealed class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
        public bool interactable = true;
        public bool blocksRaycasts = true;
    }
}
