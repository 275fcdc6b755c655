/*
 * Reads a member name from a lambda such as () => Foo or x => x.Bar, so that a property name can
 * be passed as a string.
 */
using System;
using System.Linq.Expressions;

namespace Events.Extensions
{
	public static class PropertyExtensions
	{
		public static string GetPropertyName<T>(this Expression<Func<T>> exp)
		{
			// The body must be a plain member access; any other shape fails this cast with an
			// InvalidCastException.
			var me = (MemberExpression)exp.Body;
			return me.Member.Name;
		}

		public static string GetPropertyName<TObject, TResult>(this Expression<Func<TObject, TResult>> exp)
		{
			var me = (MemberExpression)exp.Body;
			return me.Member.Name;
		}

		public static string GetPropertyName<TObject>(this Expression<Func<TObject, object>> exp)
		{
			Expression func = exp.Body;
			// A value-type member returned as object is wrapped in a Convert node, for example x
			// => x.Count becomes Convert(x.Count), so that node is unwrapped before the member is
			// read.
			var uex = func as UnaryExpression;
			if (uex != null)
			{
				if (uex.NodeType != ExpressionType.Convert)
					throw new ArgumentException("Invalid property expression.", "exp");

				func = uex.Operand;
			}
			var me = (MemberExpression)func;
			return me.Member.Name;
		}
	}
}
