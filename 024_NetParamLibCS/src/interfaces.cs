using System.Resources;

namespace NetParamLibCS {
	public struct OnChangeCallback
	{
		public NetDataLib.ByteArrayIndexDelegate mFunctionPointer ;
		public int mParameterIndex ;
	} ;
	public interface Translator {
		string translate(string key);
		string translate(string key, string defaultValue);
		void addResourceManager(ResourceManager rm);
	}
}
