/*
 * Forwards the current culture's name, such as "en-US", to init's string overload.
 */
using System.Globalization;

namespace NetCommonLib
{
    public partial class Init
    {
        private Init()
        {
        }

        public static void init()
        {
            Init.init(CultureInfo.CurrentCulture.Name);
        }

    }
    
}
