// Stand-in for UnityEngine.Animation, the legacy clip player: the clips are art that is not here.
namespace UnityEngine
{
    public class Animation : Behaviour { }
}
