// Stand-in for AutoMapper's old static API (Mapper.CreateMap / Mapper.Map), which no served
// version of the library still has. It holds only the members the installer calls: maps built
// with ConstructUsing, and lists mapped element by element through them.
using System;
using System.Collections;
using System.Collections.Concurrent;

namespace AutoMapper
{
    public interface IMappingExpression<TSource, TDestination>
    {
        IMappingExpression<TSource, TDestination> ConstructUsing(Func<TSource, TDestination> ctor);
    }

    public static class Mapper
    {
        private static readonly ConcurrentDictionary<Tuple<Type, Type>, Func<object, object>> maps =
            new ConcurrentDictionary<Tuple<Type, Type>, Func<object, object>>();

        public static IMappingExpression<TSource, TDestination> CreateMap<TSource, TDestination>()
        {
            return new MappingExpression<TSource, TDestination>();
        }

        public static TDestination Map<TSource, TDestination>(TSource source)
        {
            return (TDestination)Map(source, typeof(TSource), typeof(TDestination));
        }

        private static object Map(object source, Type sourceType, Type destinationType)
        {
            if (maps.TryGetValue(Tuple.Create(sourceType, destinationType), out var map))
            {
                return map(source);
            }

            // A list maps item by item through the map of its element types; a null list gives an
            // empty one.
            if (typeof(IList).IsAssignableFrom(destinationType) && destinationType.IsGenericType && sourceType.IsGenericType)
            {
                var result = (IList)Activator.CreateInstance(destinationType);
                foreach (var item in (IEnumerable)source ?? new object[0])
                {
                    result.Add(Map(item, sourceType.GetGenericArguments()[0], destinationType.GetGenericArguments()[0]));
                }
                return result;
            }

            throw new InvalidOperationException($"Missing map from {sourceType} to {destinationType}");
        }

        private class MappingExpression<TSource, TDestination> : IMappingExpression<TSource, TDestination>
        {
            public IMappingExpression<TSource, TDestination> ConstructUsing(Func<TSource, TDestination> ctor)
            {
                maps[Tuple.Create(typeof(TSource), typeof(TDestination))] = source => ctor((TSource)source);
                return this;
            }
        }
    }
}
