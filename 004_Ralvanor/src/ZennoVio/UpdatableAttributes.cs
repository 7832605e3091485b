using System;

namespace ZennoVio
{
	/// <summary>
	/// Marks a property as updatable
	/// </summary>
	public class UpdatablePropertyAttribute : Attribute
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public UpdatablePropertyAttribute()
		{
			
		}
	}

	/// <summary>
	/// Marks a class as a standard action
	/// </summary>
	[AttributeUsageAttribute(AttributeTargets.Class, AllowMultiple = false)]
	public class StandardActionAttribute : Attribute
	{
		/// <summary>
		/// Constructor 
		/// </summary>
		public StandardActionAttribute()
		{
			
		}
	}
}
