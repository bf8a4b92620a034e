/*
 * Declares a key-based translation lookup, with an optional default and added resource managers.
 */
using System.Resources;

namespace NetParamLibCS {
	public interface Translator {
		string translate(string key);
		string translate(string key, string defaultValue);
		void addResourceManager(ResourceManager rm);
	}
}
