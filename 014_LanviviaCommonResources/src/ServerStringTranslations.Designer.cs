namespace LanviviaCommonResources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal class ServerStringTranslations {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal ServerStringTranslations() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LanviviaCommonResources.ServerStringTranslations", typeof(ServerStringTranslations).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
    }
}
