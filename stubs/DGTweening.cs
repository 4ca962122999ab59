// Stand-in for the DG.Tweening (DOTween) package: the scripts only name its namespace.
namespace DG.Tweening { }
