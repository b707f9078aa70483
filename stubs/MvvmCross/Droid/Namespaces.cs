// Stand-in for MvvmCross 5 (MvvmCross.Binding): a namespace that an app file imports without using anything from it.
namespace MvvmCross.Binding.Bindings.Target.Construction
{
    internal static class NamespaceAnchor
    {
    }
}
