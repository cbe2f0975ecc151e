// Stand-in for Omu.ValueInjecter: InjectFrom copies every readable source property into the
// writable target property of the same name and type; InjectFrom<T> hands the mapping to T.
using System.Linq;

namespace Omu.ValueInjecter
{
    public interface IValueInjection
    {
        object Map(object source, object target);
    }

    public static class StaticValueInjecter
    {
        public static object InjectFrom(this object target, params object[] source)
        {
            foreach (var item in source)
                foreach (var sourceProperty in item.GetType().GetProperties().Where(p => p.CanRead && p.GetIndexParameters().Length == 0))
                {
                    var targetProperty = target.GetType().GetProperties()
                        .FirstOrDefault(p => p.Name == sourceProperty.Name && p.PropertyType == sourceProperty.PropertyType && p.CanWrite);
                    targetProperty?.SetValue(target, sourceProperty.GetValue(item));
                }
            return target;
        }

        public static object InjectFrom<TInjection>(this object target, params object[] source) where TInjection : IValueInjection, new()
        {
            foreach (var item in source)
                target = new TInjection().Map(item, target);
            return target;
        }
    }
}
