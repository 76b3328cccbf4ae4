// Stand-in for DG.Tweening (outside code): menuManagerScript names the namespace and calls
// nothing in it, so it holds only this marker.
namespace DG.Tweening
{
    internal static class NamespaceMarker
    {
    }
}
