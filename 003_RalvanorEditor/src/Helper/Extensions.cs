/*
 * Runs an action on each item of any sequence, in enumeration order.
 */
using System;
using System.Collections.Generic;

namespace Ralvanor.Helper
{
	public static class Extensions
	{
		public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
		{
			foreach (T item in items)
				action(item);
		}
	}
}
