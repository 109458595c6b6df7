// Stand-in for the namespace DG.Tweening.Core, which four app files import and none uses.
namespace DG.Tweening.Core
{
    class DOTweenCorePlaceholder
    {
    }
}
