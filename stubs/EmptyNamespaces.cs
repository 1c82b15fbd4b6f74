// Stand-ins for DG.Tweening (DOTween) and AssemblyCSharp: the scripts only name them in `using`
// lines. A namespace reaches another assembly only through a type, hence one empty marker each.
namespace DG.Tweening
{
    internal static class Marker { }
}

namespace AssemblyCSharp
{
    internal static class Marker { }
}
