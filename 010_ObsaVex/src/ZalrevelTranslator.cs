/*
 * Looks up a key across a list of resource managers in the order they were added and returns the
 * first hit. A manager that defines the key with an empty value ends the search. In that case the
 * caller gets the key or the supplied default, never the text from a later manager.
 */
using System.Text;
using NetParamLibCS;
using System.Resources;
using System.Collections.Generic;

namespace ObsaVex
{
    /// <summary>Translator that searches a list of resource managers.</summary>
    public class ZalrevelTranslator : Translator
    {
        /// <summary>
        /// Translate all given resource managers.
        /// </summary>
        /// <param name="key">Key used to search in the resource managers.</param>
        /// <returns> Translation of the <paramref name="key"/>, or the key itself if no translation found.</returns>
        public string translate(string key)
        {
            // GetString returns null when a manager lacks the key, and the loop then moves on to
            // the next manager. Example: if manager A holds the key as an empty string and manager
            // B holds it as text, the key itself comes back, because A is searched first.
            foreach(ResourceManager resource in resources)
            {
                string text = resource.GetString(key);
                if ( text != null)
                {
                    return (text.Length > 0) ? text : key;
                }
            }

            return key;
        }

        /// <summary>
        /// Translate all given resource managers.
        /// </summary>
        /// <param name="key">Key used to search in the resource managers.</param>
        /// <param name="defaultValue">Value returned if no translation found</param>
        /// <returns>Translation of the <paramref name="key"/>, or <paramref name="defaultValue"/> if no translation found.</returns>
        public string translate(string key, string defaultValue)
        {
            foreach (ResourceManager resource in resources)
            {
                string text = resource.GetString(key);
                if (text != null)
                {
                    return (text.Length > 0) ? text : defaultValue;
                }
            }

            return defaultValue;
        }

        /// <summary>
        /// Add a ResourceManager to search in.
        /// </summary>
        /// <param name="rm">ResourceManager to add</param>
        public void addResourceManager(ResourceManager rm)
        {
            resources.Add(rm);
        }

        private List<ResourceManager> resources = new List<ResourceManager>();
    }
}
