// Stand-in for the maker's installation library (UnifiedTools_CS): the patches an installation can hold.
namespace UnifiedTools_CS
{
    public class PatchProductInfo
    {
        public enum PatchEnum
        {
            ELO_1_1,
            VCA,
            MU
        }
    }
}
