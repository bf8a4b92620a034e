/*
 * Pairs a fixed internal name with a changeable display name, forming one selectable entry of a
 * choice list.
 */
namespace Zalrevel.ManikinCapabilitiesHelper
{
    public class ChoiceItem
    {
        public string Name { get; private set; }
        public string DisplayName { get; set; }

        public ChoiceItem(string name, string displayName)
        {
            Name = name;
            DisplayName = displayName;
        }
    }
}
