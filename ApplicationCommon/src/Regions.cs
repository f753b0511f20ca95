/*
 * Defines two shared string constants, so code that names these regions uses one spelling.
 */
namespace ApplicationCommon
{
    public class Regions
    {
        public const string SideModule = "sideregion";

        public const string MainRegion = "Mainregion";
    }
}
