/*
 * Defines an event type with a name field and a concurrent string-keyed dictionary type.
 */
namespace GalbeZo
{
  public class EventType {
    protected string m_name = null;
  }
  
  public class ListType : System.Collections.Concurrent.ConcurrentDictionary<string, object>
	{
  }
}
