// Stand-in for Unity's SortingLayer: the project has Unity's one sorting layer, Default, whose id is 0.
namespace UnityEngine
{
    public struct SortingLayer
    {
        // Unity gives 0 for a name no layer has too.
        public static int NameToID(string name)
        {
            return 0;
        }
    }
}
