/*
 * Gives view models INotifyPropertyChanged and raises the event either by name or by a lambda that
 * names the property.
 */
using System.ComponentModel;
using System.Linq.Expressions;

/***************************************************************************
	INotifyPropertyChanged implementation
***************************************************************************/

namespace CtgServerApp
{
	public class PropertyChangedBase : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void NotifyPropertyChanged(string propertyName)
		{
			// Copying the delegate first means a handler removed by another thread between the
			// check and the call cannot cause a null invocation.
			var handler = PropertyChanged;
			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		protected virtual void NotifyPropertyChanged<T>(Expression<System.Func<T>> property)
		{
			var propertyName = GetPropertyName(property);
			NotifyPropertyChanged(propertyName);
		}

		public static string GetPropertyName<T>(Expression<System.Func<T>> property)
		{
			// Expects a lambda such as () => FHR; a body that is not a member access fails the
			// cast, and a field access throws ArgumentException.
			var memberExpression = (MemberExpression)property.Body;
			var propertyInfo = memberExpression.Member as System.Reflection.PropertyInfo;
			if (propertyInfo == null)
			{
				throw new System.ArgumentException("The lambda expression 'property' should point to a valid Property");
			}
			return propertyInfo.Name;
		}
	}
}
