/*
 * Defines one shared string constant, so code that sends or listens for this message uses the same
 * key.
 */
namespace ApplicationCommon
{
    public class MediatorMessages
    {
        public const string CurrentContactChanged = "ccc";
    }
}
