using System;
using System.Collections;
using System.Linq;
using Belvinix.Common.Cloning.SmartConvention;
using Omu.ValueInjecter;

namespace Belvinix.Common.Cloning
{
	/// <summary>
	/// Copies every property of the source into the target property of the same name and type,
	/// cloning what it copies: values and strings as they are, lists item by item, other objects
	/// into new instances of their type. Objects without a parameterless constructor are shared.
	/// </summary>
	public class DeepCloneInjection : IValueInjection
	{
		public object Map(object source, object target)
		{
			var matches = from sourceProp in source.GetType().GetProperties()
						  where sourceProp.CanRead && sourceProp.GetIndexParameters().Length == 0
						  let targetProp = target.GetType().GetProperties().FirstOrDefault(p => p.Name == sourceProp.Name && p.PropertyType == sourceProp.PropertyType && p.CanWrite)
						  where targetProp != null
						  select new SmartMatchInfo { SourceProp = sourceProp, TargetProp = targetProp, Source = source, Target = target };
			foreach (var match in matches.ToList())
				match.TargetProp.SetValue(match.Target, Clone(match.SourceProp.GetValue(match.Source)));
			return target;
		}

		private object Clone(object value)
		{
			if (value == null || value is string || value.GetType().IsValueType)
				return value;

			var array = value as Array;
			if (array != null)
			{
				var copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
				for (var i = 0; i < array.Length; i++)
					copy.SetValue(Clone(array.GetValue(i)), i);
				return copy;
			}

			if (value.GetType().GetConstructor(Type.EmptyTypes) == null)
				return value;

			var clone = Activator.CreateInstance(value.GetType());
			var list = value as IList;
			if (list != null)
			{
				foreach (var item in list)
					((IList)clone).Add(Clone(item));
				return clone;
			}
			return Map(value, clone);
		}
	}
}
