/*
 * Marks a delegate field with the native export name that LibraryImport binds to it, at most once
 * per field.
 */
using System;
using System.Runtime.InteropServices;

namespace AVS2
{
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
	public class LibraryImportAttribute : Attribute
	{
		protected string _name;
		public LibraryImportAttribute(string name)
		{
			_name = name;
		}

		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}
	}
}
