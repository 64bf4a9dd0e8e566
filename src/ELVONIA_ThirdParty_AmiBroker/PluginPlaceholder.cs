/*
 * Declares an empty public class with no members or behavior.
 */
namespace ELVONIA_ThirdParty_AmiBroker
{
    public class PluginPlaceholder
    {
    }
}
